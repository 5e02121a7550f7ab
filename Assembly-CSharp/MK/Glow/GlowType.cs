/*
 * Chooses whether glow applies to selected objects or the whole screen.
 */
namespace MK.Glow
{
    public enum GlowType
    {
        Selective,
        Fullscreen
    }
}
