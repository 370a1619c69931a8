/*
 * Central audio player. One AudioSource plays short effects picked by Track and another loops
 * background music. Other scripts reach it through GetInstance. The sound mute flag is checked on
 * each PlaySingle call, while setting the music mute flag at once stops the loop or restarts the
 * menu loop. lastTrackCicle keeps a repeated menu request from restarting music already playing.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour
{
    //================PUBLIC================
    public enum Track {
        InterfaceClick,
        OpenWindow,
        RunFail,
        RunWin,
        AppleUp,
        Jump,
        Land,
        Bomb,
        WallBam,
        MenuBack,
        RunBack
    }

    public AudioClip interfaceClick;
    public AudioClip openWindow;
    public AudioClip ranFinishFail;
    public AudioClip ranFinishWin;
    public AudioClip apple_up;
    public AudioClip apple_up_marge;
    public AudioClip jump;
    public AudioClip bomb;
    public AudioClip wallbam;
    public AudioClip land;
    public AudioClip menuCircleBack;
    public AudioClip runCircleBack;




    public AudioSource audioSingleSource;

    public AudioSource audioBackCircleSource;

    //============PRIVATE==============


    private bool ismute_sound;
    private bool ismute_music;

    /// <summary>
    /// Assigned in Awake, and the last instance to wake replaces any earlier one.
    /// </summary>
    public static SoundsController instance;
    private AudioClip currClip;
    private Track lastTrack = Track.AppleUp;
    /// <summary>
    /// Last loop requested. It starts as RunBack, and PlayCycleStop resets it to RunBack, so the
    /// next MenuBack request always plays.
    /// </summary>
    private Track lastTrackCicle = Track.RunBack;

    [HideInInspector]
    public bool isMuteSound
    {
        set { ismute_sound = value; }
        get { return ismute_sound; }
    }

    [HideInInspector]
    public bool isMuteMusic
    {
        // Unmuting always switches to the menu loop, even during a run.
        set
        {
            ismute_music = value;
            if (value)
            {
                PlayCycleStop();
            }
            else
            {
                PlayCycle(Track.MenuBack);
            }
        }
        get { return ismute_music; }
    }

    public static SoundsController GetInstance()
    {
        return instance;
    }

    //================================//
    //          MonoBehaviour         //
    //================================//

    void Awake()
    {
        instance = this;
    }


    //================================//
    //      public Function           //
    //================================//

    public void PlayCycleStop()
    {
        // Resetting lastTrackCicle lets the menu loop start again on its next request.
        audioBackCircleSource.Stop();
        lastTrackCicle = Track.RunBack;
    }

    public void PlaySingle(Track _track)
    {
        if (!isMuteSound)
        {
            switch (_track)
            {
                case Track.InterfaceClick:
                    {
                        currClip = interfaceClick;
                    }
                    break;

                case Track.OpenWindow:
                    {
                        currClip = openWindow;
                    }
                    break;
                case Track.RunFail:
                    {
                        currClip = ranFinishFail;
                    }
                    break;

                case Track.RunWin:
                    {
                        currClip = ranFinishWin;
                    }
                    break;

                case Track.AppleUp:
                    {
                        currClip = apple_up;
                    }
                    break;
                case Track.Jump:
                    {
                        currClip = jump;
                    }
                    break;
                case Track.Land:
                    {
                        currClip = land;
                    }
                    break;
                case Track.Bomb:
                    {
                        currClip = bomb;
                    }
                    break;
                case Track.WallBam:
                    {
                        currClip = wallbam;
                    }
                    break;
            }
            // PlayOneShot lets effects overlap on the one source instead of cutting each other
            // off.
            audioSingleSource.PlayOneShot(currClip);
        }
    }

    /// <summary>
    /// MenuBack restarts only if it was not the last loop requested. The RunBack condition holds
    /// for every RunBack request, so the run loop restarts from the beginning each time it is asked
    /// for.
    /// </summary>
    public void PlayCycle(Track _track)
    {

        if (!isMuteMusic)
        {
            if (_track == Track.MenuBack && lastTrackCicle != _track)
            {
                audioBackCircleSource.clip = menuCircleBack;
                // Stopping first makes Play begin the new clip from its start.
                if (audioBackCircleSource.isPlaying)
                {
                    audioBackCircleSource.Stop();
                }

                audioBackCircleSource.Play();
            }
            else if(_track == Track.RunBack && lastTrackCicle != _track || _track == Track.RunBack)
            {
                audioBackCircleSource.clip = runCircleBack;
                if (audioBackCircleSource.isPlaying)
                {
                    audioBackCircleSource.Stop();
                }
                
                audioBackCircleSource.Play();
            }

            // Recorded for any track, including ones that match neither branch and start nothing.
            lastTrackCicle = _track;
        }
    }


  
}
