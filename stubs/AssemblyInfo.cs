// Stand-in assembly for Unity, Vuforia and the in-app browser plug-in: the player, which does the
// engine's part, reads engine state that scripts do not see.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Player")]
