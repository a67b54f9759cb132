/*
 * Holds the game's AudioSources and offers play, pause and stop methods that the menu and gameplay
 * scripts call. Gameplay music picks one of two tracks at random and records the choice in isGP1,
 * so pause, resume and stop all act on the same track. The level-fail sound picks one of two clips
 * at random on each call.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource GP1;
    public AudioSource GP2;
    public AudioSource MM;
    public AudioSource SS;
    public AudioSource PressureBrake;
    public AudioSource LevelComplete;
    public AudioSource LevelFail1;
    public AudioSource LevelFai2;
    public AudioSource ButtonClick;
    public AudioSource BusTransaction;

    public AudioSource EngineStart;

    public static SoundManager instance;
    /// <summary>
    /// Written only by PlayGamePlayMusic; before the first call it is false, so pause, resume and
    /// stop act on GP2.
    /// </summary>
    bool isGP1;
    // Use this for initialization
    void Start()
    {
        // The first SoundManager to start keeps the static reference.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void playEngineStart()
    {
        EngineStart.Play();
    }

    public void pauseEngineStart()
    {
        EngineStart.Pause();
    }

    public void PlayGamePlayMusic()
    {
        // The integer Range excludes its upper bound, so this returns 0 or 1, giving each track a
        // 50% chance.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            isGP1 = true;
            GP1.Play();
        }
        else
        {
            isGP1 = false;
            GP2.Play();
        }
    }
    public void PauseGamePlayMusic()
    {
        if (isGP1)
        {
            GP1.Pause();
        }
        else
        {
            GP2.Pause();
        }
    }
    public void ResumeGamePlayMusic()
    {
        if (isGP1)
        {
            GP1.UnPause();
        }
        else
        {
            GP2.UnPause();
        }
    }

    public void StopGamePlayMusic()
    {
        if (isGP1)
        {
            GP1.Stop();
        }
        else
        {
            GP2.Stop();
        }
    }

    public void PlayMainMenuMusic()
    {
        MM.Play();
    }

    public void StopMainMenuMusic()
    {
        MM.Stop();
    }

    public void PlaySelectionScreenMusic()
    {
        SS.Play();
    }

    public void StopSelectionScreenMusic()
    {
        SS.Stop();
    }

    public void PlayPressureBrakeSound()
    {
        PressureBrake.Play();
    }

    public void PlayLevelCompleteSound()
    {
        LevelComplete.Play();
    }
    public void PlayLevelFailSound()
    {
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            LevelFail1.Play();
        }
        else
        {
            LevelFai2.Play();
        }
    }
    public void PlayButtonClickSound()
    {
        ButtonClick.Play();
    }

    public void PlayBusTransactionSound()
    {
        BusTransaction.Play();
    }
}
