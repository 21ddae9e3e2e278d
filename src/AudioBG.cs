using UnityEngine;

/// <summary>
/// The background music on the AudioSource of the "AudioBG" object: the welcome clip once at the
/// start, then the menu or the game music in a loop.
/// </summary>
public class AudioBG : MonoBehaviour
{
    public AudioClip sbgWelcome;
    public AudioClip sbgMenu;
    public AudioClip sbgGame;

    private void Start()
    {
        Play(sbgWelcome, false);
    }

    public void playBackgroundMenu()
    {
        Play(sbgMenu, true);
    }

    public void playBackground()
    {
        Play(sbgGame, true);
    }

    public void Stop()
    {
        GetComponent<AudioSource>().Stop();
    }

    private void Play(AudioClip clip, bool loop)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = clip;
        source.loop = loop;
        source.Play();
    }
}
