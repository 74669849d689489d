/*
 * Plays the top-menu, intro or credits clip by setting it on the one audio source and starting it;
 * each call replaces the clip before.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip topMenuMusic;
    public AudioClip introMusic;
    public AudioClip creditsMusic;

    public void PlayTopMenuMusic()
    {
        Play(topMenuMusic);
    }

    public void PlayIntroMusic()
    {
        Play(introMusic);
    }

    public void PlayCreditsMusic()
    {
        Play(creditsMusic);
    }

    void Play(AudioClip music)
    {
        audioSource.clip = music;
        audioSource.Play();
    }
}
