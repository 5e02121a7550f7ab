/*
 * Button handlers for one video player: StartVideo and StopVideo also show or hide the can object,
 * while Play and Pause only affect playback.
 */
using UnityEngine;

public class VideoControls : MonoBehaviour
{
    public GameObject can;

    public UnityEngine.Video.VideoPlayer videoPlayer;

    public void StartVideo()
    {
        can.SetActive(true);
        videoPlayer.Play();
    }

    public void PlayVideo()
    {
        videoPlayer.Play();
    }

    public void StopVideo()
    {
        videoPlayer.Stop();
        can.SetActive(false);
    }

    public void PauseVideo()
    {
        videoPlayer.Pause();
    }
}
