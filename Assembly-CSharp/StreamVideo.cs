/*
 * Sets up a video player and audio source at Start, prepares videoToPlay and shows its frames in a
 * RawImage. PlayVideo, StopVideo and PauseVideo then control playback and show or hide the can
 * object. They rely on videoPlayer, which Start's coroutine creates.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;
using Vuforia;

public class StreamVideo : MonoBehaviour
{
    public GameObject can;
    public RawImage image;
    public VideoClip videoToPlay;
    private VideoPlayer videoPlayer;
    private VideoSource videoSource;
    private AudioSource audioSource;

    public GameObject videoPlayerAvatar;
    // Use this for initialization
    void Start()
    {
        // Lets the app keep updating while it is not in focus.
        Application.runInBackground = true;
         StartCoroutine(playVideo());
    }

    IEnumerator playVideo()
    {
        videoPlayer = gameObject.AddComponent<VideoPlayer>();
        audioSource = gameObject.AddComponent<AudioSource>();
        
       
        videoPlayer.playOnAwake = false;
        audioSource.playOnAwake = false;
        audioSource.Pause();

        videoPlayer.source = VideoSource.VideoClip;

        // Audio is routed to track 0 through the added AudioSource before Prepare is called.
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        videoPlayer.SetTargetAudioSource(0, audioSource);

        videoPlayer.clip = videoToPlay;

        videoPlayer.Prepare();

        WaitForSeconds waitTime = new WaitForSeconds(1);
        // Waits a second at a time until the clip is prepared, so its texture exists.
        while (!videoPlayer.isPrepared)
        {
            yield return waitTime;
        }
        // The player's texture is read only after preparation has finished.
        image.texture = videoPlayer.texture;


        videoPlayer.playbackSpeed = 1f;
       
    }

    public void PlayVideo()
    {
        if (videoPlayerAvatar != null)
        {
            videoPlayerAvatar.SetActive(false);
        }
        can.SetActive(true);
        videoPlayer.Play();
    }

    public void StopVideo()
    {
        videoPlayer.Pause();
        // Setting the frame back to 0 makes the next PlayVideo start from the beginning.
        videoPlayer.frame = 0;
        can.SetActive(false);
    }
    public void PauseVideo()
    {
        videoPlayer.Pause();
    }
   
}
