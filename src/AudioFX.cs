/*
 * Maps each game event to one clip field and plays it through Play, which puts that clip on the
 * object's AudioSource and then starts it. Questions are numbered from 1: playQuestions and
 * getQuestionDuration turn question n into index n - 1 of sfxQuestions.
 */
using UnityEngine;

/// <summary>
/// The sound effects of the game, played one at a time on the AudioSource of the "AudioFX" object.
/// </summary>
public class AudioFX : MonoBehaviour
{
    public AudioClip sfxStart;
    public AudioClip sfxStart10;
    public AudioClip sfxClick;
    public AudioClip sfxShowCatagory;
    public AudioClip sfxChooseCatagory;
    public AudioClip sfxShowAnswer;
    public AudioClip sfxShowQuestion;
    public AudioClip sfx30s;
    public AudioClip sfx20s;
    public AudioClip sfx15s;
    public AudioClip sfxMCCountDown;
    public AudioClip sfxMoneyIncrease;
    public AudioClip sfxMoneyDecrease;
    public AudioClip sfxMoneyCantBet;
    public AudioClip sfxMoneyReset;
    public AudioClip sfxStopTimer;
    public AudioClip sfxTimeAdd;
    public AudioClip sfxDrop;
    public AudioClip sfxDropWin;
    public AudioClip sfxDropWinMoneyBack;
    public AudioClip sfxDropLose;
    public AudioClip sfxWin;
    public AudioClip sfxLose;

    //One clip per question, 1 to 8
    public AudioClip[] sfxQuestions;

    public void playStart() { Play(sfxStart); }
    public void playStart10() { Play(sfxStart10); }
    public void playClick() { Play(sfxClick); }
    public void playShowCatagory() { Play(sfxShowCatagory); }
    public void playChooseCatagory() { Play(sfxChooseCatagory); }
    public void playShowAnswer() { Play(sfxShowAnswer); }
    public void playShowQuestion() { Play(sfxShowQuestion); }
    public void play30s() { Play(sfx30s); }
    public void play20s() { Play(sfx20s); }
    public void play15s() { Play(sfx15s); }
    public void playMCCountDown() { Play(sfxMCCountDown); }
    public void playMoneyIncrease() { Play(sfxMoneyIncrease); }
    public void playMoneyDecrease() { Play(sfxMoneyDecrease); }
    public void playMoneyCantBet() { Play(sfxMoneyCantBet); }
    public void playMoneyReset() { Play(sfxMoneyReset); }
    public void playStopTimer() { Play(sfxStopTimer); }
    public void playTimeAdd() { Play(sfxTimeAdd); }
    public void playDrop() { Play(sfxDrop); }
    public void playDropWin() { Play(sfxDropWin); }
    public void playDropWinMoneyBack() { Play(sfxDropWinMoneyBack); }
    public void playDropLose() { Play(sfxDropLose); }
    public void playWin() { Play(sfxWin); }
    public void playLose() { Play(sfxLose); }

    public void playQuestions(int question)
    {
        // Question 1 plays sfxQuestions[0]; 0, or a number past the array's length, throws
        // IndexOutOfRangeException.
        Play(sfxQuestions[question - 1]);
    }

    public float getQuestionDuration(int question)
    {
        // The clip's length in seconds, which is 1 for the blank clips the Scene makes.
        return sfxQuestions[question - 1].length;
    }

    public void Stop()
    {
        // Stops the source; its clip stays assigned.
        GetComponent<AudioSource>().Stop();
    }

    private void Play(AudioClip clip)
    {
        AudioSource source = GetComponent<AudioSource>();
        // The clip is assigned first because Play starts whatever clip the source holds.
        source.clip = clip;
        source.Play();
    }
}
