/*
 * Routes every game sound through seven camera-parented GameObjects, each used through its audio
 * source, so a source holds one clip at a time and a new clip replaces the old one. playSound maps
 * a STATE_AUDIO_NAME to a clip and a source. stopSound, stopCoin and the Invoke-driven
 * setEnviroment stop sources. pauseSilence records which of five sources are playing and pauses
 * them, and resumePause restarts only those. Awake attaches all sources to mainCamera, so it and
 * all seven objects must be assigned in the scene.
 */
using UnityEngine;

public class CT_Audio : MonoBehaviour {
/// <summary>
/// Parent and position for every audio object, set in Awake.
/// </summary>
public Camera mainCamera;
    /// <summary>
    /// Sounds are grouped by object: background holds one-shot effects such as ball fly, catch, QTE
    /// and game over; back_background holds looping music; environment holds the coin loop; hit
    /// holds hit, score and progress; cheers holds crowd and exchange; GUI holds menu and button
    /// sounds.
    /// </summary>
    public GameObject OBJ_background;
    public GameObject OBJ_environment;
    public GameObject OBJ_hit;
    public GameObject OBJ_cheers;
    public GameObject OBJ_GUI;
    public GameObject OBJ_Interval;
    public GameObject OBJ_back_background;

    public AudioClip GUI_Pause;
    public AudioClip GUI_Quit;
    public AudioClip GUI_Restart;
    public AudioClip GUI_Start;
    public AudioClip GUI_button_pressed;
    public AudioClip GUI_button_unpressed;

    public AudioClip background;
    public AudioClip gameOver;
    public AudioClip environment_background_1;

    public AudioClip coin_increase;

    public AudioClip hitBall_strike;
    public AudioClip hitBall_normal;
    public AudioClip hitBall_homerun;
    public AudioClip hitBall_crash;
    public AudioClip cheers_homerun_1;
    public AudioClip cheers_homerun_2;
    public AudioClip cheers_hit_1;
    public AudioClip cheers_hit_2;
    public AudioClip cheers_out_1;
    public AudioClip cheers_out_2;
    public AudioClip cheers_fail;
    public AudioClip ball_fly;
    public AudioClip score;
    public AudioClip catchball;

    public AudioClip qteStart;
    public AudioClip eachInterval;
    public AudioClip exchange;
    public AudioClip progress;

    /// <summary>
    /// Snapshot written by pauseSilence and read by resumePause; back_background and Interval have
    /// no flag, so a pause leaves them untouched.
    /// </summary>
    private bool backgroundPlaying;
    private bool environmentPlaying;
    private bool hitPlaying;
    private bool cheersPlaying;
    private bool guiPlaying;

    public void playSound(STATE_AUDIO_NAME soundType)
    {
        // With sound off the whole call does nothing, including the stop and Invoke steps inside
        // some cases.
        if(GameData.isSound) {
            // voiceFlag 1 remaps QTE and INTERVAL to NULL_VOICE, which has no case below and falls
            // to default, so those two stay silent.
            if(GameData.voiceFlag == 1) {
                switch(soundType) {
                case STATE_AUDIO_NAME.QTE:
                     soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                case STATE_AUDIO_NAME.INTERVAL:
                    soundType = STATE_AUDIO_NAME.NULL_VOICE;
                    break;
                default:
                    break;
                }
            }
            switch(soundType) {
    		case STATE_AUDIO_NAME.BALL_FLY:
    				// BALL_FLY, CATCH_BALL, QTE and GAMEOVER all use OBJ_background, so starting
    				// one cuts off whichever of them is playing.
    				OBJ_background.audio.clip = ball_fly;
    				OBJ_background.audio.loop = false;
    				OBJ_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CATCH_BALL:
    				OBJ_background.audio.clip = catchball;
                    OBJ_background.audio.loop = false;
    			    OBJ_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.QTE:
    				OBJ_background.audio.clip = qteStart;
    				OBJ_background.audio.loop = false;
    			    OBJ_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.EXCHANGE:
    				OBJ_cheers.audio.clip = exchange;
    				OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHANGEPLAYER:
    				// The volume is lowered to 0.4 and this class never raises it again, so every
    				// later cheers clip also plays at 0.4.
    				OBJ_cheers.audio.Stop();
    			    OBJ_cheers.audio.volume = 0.4f;
    			    OBJ_cheers.audio.clip = cheers_hit_1;
    				OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			    //设定环境音乐要在这里
                    Invoke("setEnviroment", 1.4f);
    			break;
    		case STATE_AUDIO_NAME.STARTGROUND:
    				// STARTGROUND and ENVIRONMENT share this looping source; only STARTGROUND
    				// resets volume to 1, so ENVIRONMENT keeps whatever volume the source has.
    				OBJ_back_background.audio.clip = background;
                    OBJ_back_background.audio.loop = true;
                    OBJ_back_background.audio.volume = 1;
    			    OBJ_back_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GAMEOVER:
    				OBJ_background.audio.clip = gameOver;
                    OBJ_background.audio.loop = false;
    			    OBJ_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.ENVIRONMENT:
                    OBJ_back_background.audio.clip = environment_background_1;
                    OBJ_back_background.audio.loop = true;
    			    OBJ_back_background.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.COIN_INCREASE:
    				OBJ_environment.audio.clip = coin_increase;
                    // The coin clip loops until stopCoin or stopSound(ALL_SOUND) stops the
                    // environment source.
                    OBJ_environment.audio.loop = true;
    			    OBJ_environment.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.SCORE:
    				OBJ_hit.audio.clip = score;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.HIT_BALL_STRIKE:
    				// SCORE, PROGRESS and the four HIT_BALL cases share OBJ_hit, so each replaces
    				// whichever of them is playing.
    				OBJ_hit.audio.Stop();
    				OBJ_hit.audio.clip = hitBall_strike;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.HIT_BALL_NORMAL:
    				OBJ_hit.audio.Stop();
    				OBJ_hit.audio.clip = hitBall_normal;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.HIT_BALL_HOMERUN:
    				OBJ_hit.audio.Stop();
    				OBJ_hit.audio.clip = hitBall_homerun;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.HIT_BALL_CRASH:
    				OBJ_hit.audio.Stop();
    				OBJ_hit.audio.clip = hitBall_crash;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.PROGRESS:
    				OBJ_hit.audio.clip = progress;
                    OBJ_hit.audio.loop = false;
    			    OBJ_hit.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.INTERVAL:
    				OBJ_Interval.audio.Stop();
    				OBJ_Interval.audio.clip = eachInterval;
                    OBJ_Interval.audio.loop = false;
    			    OBJ_Interval.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHEERS_HIT:
    				OBJ_cheers.audio.clip = cheers_hit_2;
                    OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHEERS_HOMERUN:
    				OBJ_cheers.audio.clip = cheers_homerun_2;
                    OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHEERS_CRASH:
    				// CHEERS_CRASH plays the first homerun cheer, while CHEERS_HOMERUN plays the
    				// second.
    				OBJ_cheers.audio.clip = cheers_homerun_1;
                    OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHEERS_OUT:
    				// Random.value lies in 0 to 1, so each out cheer is picked about half the
    				// time.
    				if(Random.value > 0.5f) {
    				    OBJ_cheers.audio.clip = cheers_out_1;
    				} else {
    				    OBJ_cheers.audio.clip = cheers_out_2;
    				}
                    OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.CHEERS_FAIL:
    				OBJ_cheers.audio.clip = cheers_fail;
                    OBJ_cheers.audio.loop = false;
    			    OBJ_cheers.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GUI_START:
    				OBJ_GUI.audio.clip = GUI_Start;
                    OBJ_GUI.audio.loop = false;
    			    OBJ_GUI.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GUI_PAUSE:
    				OBJ_GUI.audio.clip = GUI_Pause;
                    OBJ_GUI.audio.loop = false;
    			    OBJ_GUI.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GUI_RESTART:
    				OBJ_GUI.audio.clip = GUI_Restart;
                    OBJ_GUI.audio.loop = false;
    			    OBJ_GUI.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GUI_QUIT:
    				OBJ_GUI.audio.clip = GUI_Quit;
                    OBJ_GUI.audio.loop = false;
    			    OBJ_GUI.audio.Play();
    			break;
    		case STATE_AUDIO_NAME.GUI_BUTTON_PRESSED:
                            // While the pressed clip is still playing, matched by clip name, a
                            // repeat call is ignored so it does not restart on every call.
                            if(OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_button_pressed.name) {
                            } else {
                                OBJ_GUI.audio.clip = GUI_button_pressed;
                                OBJ_GUI.audio.loop = false;
                                OBJ_GUI.audio.Play();
                            }
    			break;
    		case STATE_AUDIO_NAME.GUI_BUTTON_UNPRESSED:
                            if(OBJ_GUI.audio.isPlaying && OBJ_GUI.audio.clip.name == GUI_button_unpressed.name) {
                            } else {
                                OBJ_GUI.audio.clip = GUI_button_unpressed;
                                OBJ_GUI.audio.loop = false;
                                OBJ_GUI.audio.Play();
                            }
    			break;
    		case STATE_AUDIO_NAME.GUI_BUTTON_CLICK:
                                // Unlike GUI_BUTTON_UNPRESSED, this always restarts the unpressed
                                // clip even if it is already playing.
                                OBJ_GUI.audio.clip = GUI_button_unpressed;
                                OBJ_GUI.audio.loop = false;
                                OBJ_GUI.audio.Play();
    			break;
    		default:
    			break;
    		}
		}
    }

    /// <summary>
    /// Several names share a source, so stopping one also stops anything else playing there; for
    /// example, EXCHANGE stops the cheers source.
    /// </summary>
    public void stopSound(STATE_AUDIO_NAME soundType)
    {
    	// Unlike playSound, this ignores GameData.isSound; BACKGROUND and ENVIRONMENT both stop
    	// OBJ_back_background, and names without a case do nothing.
    	switch(soundType) {
    	case STATE_AUDIO_NAME.ALL_SOUND:
			    OBJ_background.audio.Stop();
			    OBJ_environment.audio.Stop();
			    OBJ_back_background.audio.Stop();
			    OBJ_hit.audio.Stop();
			    OBJ_cheers.audio.Stop();
			    OBJ_GUI.audio.Stop();
			    OBJ_Interval.audio.Stop();
			break;
		case STATE_AUDIO_NAME.BACKGROUND:
			    OBJ_back_background.audio.Stop();
			break;
		case STATE_AUDIO_NAME.ENVIRONMENT:
			    OBJ_back_background.audio.Stop();
			break;
		case STATE_AUDIO_NAME.HIT_BALL:
			    OBJ_hit.audio.Stop();
			break;
		case STATE_AUDIO_NAME.GUI_SOUND:
			    OBJ_GUI.audio.Stop();
			break;
		case STATE_AUDIO_NAME.INTERVAL:
			    OBJ_Interval.audio.Stop();
			break;
		case STATE_AUDIO_NAME.QTE:
			    OBJ_background.audio.Stop();
			break;
		case STATE_AUDIO_NAME.PROGRESS:
			    OBJ_hit.audio.Stop();
			break;
		case STATE_AUDIO_NAME.EXCHANGE:
			    OBJ_cheers.audio.Stop();
			break;
		default:
			break;
		}
    }

    private void setCheerStartEnd()
    {
        OBJ_cheers.audio.Stop();
    }

    /// <summary>
    /// Target of the delayed Invoke in CHANGEPLAYER; it only stops the cheers source and starts no
    /// clip.
    /// </summary>
    private void setEnviroment()
    {
        OBJ_cheers.audio.Stop();
    }

    /// <summary>
    /// Stops the environment source, which is where the looping coin clip plays.
    /// </summary>
    public void stopCoin()
    {   OBJ_environment.audio.Stop();
    }

    /// <summary>
    /// A paused source reports isPlaying as false, so a second call before resumePause overwrites
    /// every flag with false and the next resume restarts nothing.
    /// </summary>
    public void pauseSilence()
    {
        backgroundPlaying = OBJ_background.audio.isPlaying;
        environmentPlaying = OBJ_environment.audio.isPlaying;
        hitPlaying = OBJ_hit.audio.isPlaying;
        cheersPlaying = OBJ_cheers.audio.isPlaying;
        guiPlaying = OBJ_GUI.audio.isPlaying;
        if (backgroundPlaying) {
            OBJ_background.audio.Pause();
        }
        if (environmentPlaying) {
            OBJ_environment.audio.Pause();
        }
        if (hitPlaying) {
             OBJ_hit.audio.Pause();
        }
        if (cheersPlaying) {
             OBJ_cheers.audio.Pause();
        }
        if (guiPlaying) {
             OBJ_GUI.audio.Pause();
        }
    }

    /// <summary>
    /// The flags are not cleared here, so calling this again without a new pauseSilence calls Play
    /// on the same sources again.
    /// </summary>
    public void resumePause()
    {   if (backgroundPlaying) {
            OBJ_background.audio.Play();
        }
        if (environmentPlaying) {
            OBJ_environment.audio.Play();
        }
        if (hitPlaying) {
            OBJ_hit.audio.Play();
        }
        if (cheersPlaying) {
            OBJ_cheers.audio.Play();
        }
        if (guiPlaying) {
            OBJ_GUI.audio.Play();
        }
    }

    /// <summary>
    /// Each object is made a child of the camera and moved onto it, so it follows the camera with
    /// no offset; one unassigned object throws and leaves later objects unset.
    /// </summary>
    private void Awake()
    {
    	OBJ_background.transform.parent = mainCamera.transform;
		OBJ_background.transform.position = mainCamera.transform.position;
		OBJ_environment.transform.parent = mainCamera.transform;
		OBJ_environment.transform.position = mainCamera.transform.position;
		OBJ_hit.transform.parent = mainCamera.transform;
		OBJ_hit.transform.position = mainCamera.transform.position;
		OBJ_cheers.transform.parent = mainCamera.transform;
		OBJ_cheers.transform.position = mainCamera.transform.position;
		OBJ_GUI.transform.parent = mainCamera.transform;
		OBJ_GUI.transform.position = mainCamera.transform.position;
		OBJ_back_background.transform.parent = mainCamera.transform;
		OBJ_back_background.transform.position = mainCamera.transform.position;
		OBJ_Interval.transform.parent = mainCamera.transform;
		OBJ_Interval.transform.position = mainCamera.transform.position;
    }
}
