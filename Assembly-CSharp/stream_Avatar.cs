using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using System.Collections;
using Vuforia;

/// <summary>
/// Plays an avatar clip on a RawImage and hides the avatar once the clip has ended.
/// </summary>
public class stream_Avatar : MonoBehaviour
{
    public GameObject can;
    public GameObject avatar;
    public RawImage image;
    public VideoClip videoToPlay;
    private VideoPlayer videoPlayer;
    private VideoSource videoSource;
    private AudioSource audioSource;


    public void replay()
    {
        // Keeps the app running while it is in the background so playback is not suspended.
        Application.runInBackground = true;

        // Each replay replaces the VideoPlayer and AudioSource that the one before added.
        StartCoroutine(playVideo());

    }

    /// <summary>
    /// stop relies on videoPlayer, so replay must have run before it is called.
    /// </summary>
    public void stop()
    {
        videoPlayer.Stop();
        avatar.SetActive(false);
    }

    IEnumerator playVideo()
    {
        if (videoPlayer != null)
        {
            Destroy(videoPlayer);
            Destroy(audioSource);
        }
        videoPlayer = gameObject.AddComponent<VideoPlayer>();
        audioSource = gameObject.AddComponent<AudioSource>();



        videoPlayer.playOnAwake = false;
        audioSource.playOnAwake = false;
        audioSource.Pause();

        videoPlayer.source = VideoSource.VideoClip;

        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        // The audio route must be set up before Prepare so the track plays through audioSource.
        videoPlayer.SetTargetAudioSource(0, audioSource);

        videoPlayer.clip = videoToPlay;

        videoPlayer.Prepare();

        WaitForSeconds waitTime = new WaitForSeconds(1);
        // The loop waits a second at a time until preparation has finished, so playback starts
        // prepared.
        while (!videoPlayer.isPrepared)
        {
            yield return waitTime;
        }



        videoPlayer.Play();

        // The texture is read after Play.
        image.texture = videoPlayer.texture;


        videoPlayer.playbackSpeed = 1f;

    }


    void Update()
    {
        // Nothing plays before the first replay.
        if (videoPlayer == null)
            return;

        double time = videoToPlay.length;
        double Current_Time = videoPlayer.time;


        // The avatar is hidden only when playback has stopped and the time has reached the clip
        // length, so a paused clip keeps it visible.
        if ((!videoPlayer.isPlaying) && (Current_Time >= time))

            avatar.SetActive(false);


    }

}
