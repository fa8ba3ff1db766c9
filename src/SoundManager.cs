/*
 * Plays one fixed clip per game event through a single AudioSource. Each public method takes no
 * arguments, so it can serve as a listener, and it passes its own clip to PlayOneShot. audioSource
 * and the clip in question must be assigned before the call, or a null reference follows.
 */
using UnityEngine;

/// <summary>
/// One in each scene. Each event plays its own clip on the one AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip buttonTap;
    public AudioClip ballSelect;
    public AudioClip buyBall;
    public AudioClip videoClick;
    public AudioClip lineTouchOut;
    public AudioClip getCoin;

    public void onButtonTap()
    {
        audioSource.PlayOneShot(buttonTap);
    }

    public void onballselect()
    {
        audioSource.PlayOneShot(ballSelect);
    }

    public void onbuyballs()
    {
        audioSource.PlayOneShot(buyBall);
    }

    public void onvideoclick()
    {
        audioSource.PlayOneShot(videoClick);
    }

    public void onlinetouchout()
    {
        audioSource.PlayOneShot(lineTouchOut);
    }

    public void ongetcoin()
    {
        audioSource.PlayOneShot(getCoin);
    }
}
