/*
 * Runs one timed parking level: it counts down a clock, tracks which tagged marker triggers the
 * car currently overlaps, and offers buttons once the car sits inside one of two marker groups.
 * Completing the second group sets the static GAME_CLEAR flag, freezes time and may raise the
 * saved "LEVEL" progress, while running out of time sets the static GAMEOVER_FLAG. Hitting an
 * obstacle opens a five-second window in which a rewind button can be pressed; the delay coroutine
 * then decides between resuming and game over. Static flags are how other scripts observe the
 * outcome.
 */
using UnityEngine;
using System.Collections;

public class PARKINGLEVEL14 : MonoBehaviour
{

/// <summary>
/// One-shot guard: the "Intestritial" pref is written at most once per instance, whether by
/// time-out, by finishing the park, or by the rewind window lapsing.
/// </summary>
private bool inters = true;

private bool countdown;
 
/// <summary>
/// Static so other scripts can read it; set on time-out or when the rewind window passes without a
/// rewind.
/// </summary>
public static bool GAMEOVER_FLAG=false;

/// <summary>
/// Each flag is true while this object's trigger overlaps a collider with the same tag, and is
/// cleared in OnTriggerExit.
/// </summary>
private bool LB;
private bool RB;
private bool LF;
private bool RF;

/// <summary>
/// A second, separate set of four marker flags, using the tags with a "1" suffix.
/// </summary>
private bool LB1;
private bool RB1;
private bool LF1;
private bool RF1;

public GUISkin Label;

public GUISkin PARKBTN;

public PAUSElvl14 pauseclass;


public static bool GAME_CLEAR;



public GameObject PLACE;

public bool text;

public bool park1;

public bool park2;

public bool button;



/// <summary>
/// Seconds remaining, set in the inspector; Update lowers it by the scaled frame time.
/// </summary>
public float start_time;


public bool timershow;


 
    private string timer;

    public bool rewind;

    public bool stop;




    /// <summary>
    /// Static; set true by an obstacle hit and cleared when the rewind is taken, the window ends,
    /// or the level is cleared.
    /// </summary>
    public static bool rewind_btn;




    public RCCCarControllerV2 k;

    void Start()
    {


        GAME_CLEAR = false;

        timershow = true;

        AudioListener.volume = 0;


        // Control mode from saved prefs: 1 is accelerometer tilt, 2 is the on-screen steering
        // wheel, and 3 is arrows. Any other value leaves the controller and UI settings as they
        // are.
        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            k.steeringWheelControl = false;
            k.useAccelerometerForSteer = true;
            UI.arrows = false;
            UI.steering = false;
            UI.Tilt = true;



        }

       
        if (PlayerPrefs.GetInt("Controls") == 2)
        {
            k.steeringWheelControl = true;
            k.useAccelerometerForSteer = false;
            UI.steering = true;
            UI.arrows = false;
            UI.Tilt = false;



        }

        
        if (PlayerPrefs.GetInt("Controls") == 3)
        {
            k.steeringWheelControl = false;
            k.useAccelerometerForSteer = false;
            UI.Tilt = false;
            UI.arrows = true;
            UI.steering = false;
            
        }

        

    }

    void Update()
    {


        // Time.deltaTime is scaled, so once the clear path sets timeScale to 0, the countdown
        // stops.
        start_time = start_time - Time.deltaTime;

      

          // Example: 75.5 seconds left gives minute "1" and second "15.50", shown as "1:15.50".
          string minute = ((int)start_time / 60).ToString();
          

            string second = (start_time % 60).ToString("f2");
       
           timer = minute + ":" + second;

           

          

  // This runs on every frame after expiry, because start_time keeps falling below zero; only the
  // pref write is guarded.
  if (start_time <= 0) 
  {

      GAMEOVER_FLAG = true;

      if (inters)
      {

          PlayerPrefs.SetInt("Intestritial", 1);

          inters = false;
      }

      rewind_btn = false;


 }
   

  }

    void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "LF")
        {

            LF = true;

        }

        if (other.gameObject.tag == "LB")
        {


            LB = true;

        }

        if (other.gameObject.tag == "RF")
        {

            RF = true;

        }

        if (other.gameObject.tag == "RB")
        {

            RB = true;

        }

        if (other.gameObject.tag == "LF1")
        {

            LF1 = true;

        }

        if (other.gameObject.tag == "LB1")
        {


            LB1 = true;

        }

        if (other.gameObject.tag == "RF1")
        {

            RF1 = true;

        }

        if (other.gameObject.tag == "RB1")
        {

            RB1 = true;


        }


       // Both group checks run after every entry, so a car overlapping all markers of both groups
       // gets both flags.
       if (LF && RF && LB && RB)
       {


           park1 = true;

        }

        
        
       if (LF1 && RF1 && LB1 && RB1)
       {
           

           park2 = true;

        }

    }


    /// <summary>
    /// Only objects tagged OBSTACLE count as a crash; OnGUI reacts to the static flag.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "OBSTACLE")
        {
            AudioListener.volume = 0;
            rewind_btn = true;

        }
    }

        void OnTriggerExit(Collider other)
    {


        if (other.gameObject.tag == "LF")
    {

        LF = false; 
    
    }

        if (other.gameObject.tag == "LB")
    {


        LB = false; 
    
    }

        if (other.gameObject.tag == "RF")
    {

        RF = false; 
    
    }

        if (other.gameObject.tag == "RB")
    {

        RB = false; 
    
    }

        if (other.gameObject.tag == "LF1")
        {

            LF1 = false;

        }

        if (other.gameObject.tag == "LB1")
        {


            LB1 = false;

        }

        if (other.gameObject.tag == "RF1")
        {

            RF1 = false;

        }

        if (other.gameObject.tag == "RB1")
        {

            RB1 = false;


        }




       // A flag is cleared only once all four markers of its group have been left, so partial
       // exits keep it set.
       if (!LF && !RF && !LB && !RB)
       {

           park2 = false;

        }


       if (!LF1 && !RF1 && !LB1 && !RB1)
       {

           park1 = false;

        }
    }

    void OnGUI()
    {

        if (rewind_btn == true)
        {

            if (countdown == false)
            {
                countdown = true;
                // The countdown flag stays true until the coroutine finishes, so each crash starts
                // exactly one five-second window.
                StartCoroutine(delay());
            }

            if (RewindManager.RewindStarted == false)
            {
                if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.3f, Screen.width * 0.19f, Screen.height * 0.1f), string.Empty, PARKBTN.customStyles[5]))
                {
                    RewindManager.StartRewind();
                    rewind_btn = false;
                    rewind = true;

                }
                else
                {

                    // Every pass without a click while no rewind is running resets rewind, so it
                    // stays true only after an actual click, which also clears rewind_btn and ends
                    // this block.
                    rewind = false;
                }

            }
        }

     

      
        if (timershow)
        {
            GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.08f, Screen.width * 0.2f, Screen.height * 0.09f), timer, Label.label);
        }
      


        if (park1)
        {

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.3f, Screen.width * 0.19f, Screen.height * 0.1f), string.Empty, PARKBTN.customStyles[0]))


            
            {

                text = true;
                PLACE.SetActive(true);
                park1 = false;
            }

        }

        if (park2)
        {

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.32f, Screen.width * 0.19f, Screen.height * 0.1f), string.Empty, PARKBTN.customStyles[1]))

            {

                button = true;
                rewind_btn = false;
                if (inters)
                {

                    PlayerPrefs.SetInt("Intestritial", 1);

                    inters = false;
                }
            }

        }


        // These checks run on every OnGUI event and overwrite the flags set in the trigger
        // handlers for as long as a full group is still held.
        if (LF && RF && LB && RB)
        {

            park2 = true;
            park1 = false;

        }


        if (LF1 && RF1 && LB1 && RB1)
        {

            park1 = true;
            park2 = false;

        }



        if (text == true)
        {

            GUI.Label(new Rect(Screen.width * 0.45f, Screen.height * 0.65f, Screen.width * 0.4f, Screen.height * 0.35f), "GO TO NEXT PLACE", Label.textField);
        }


        // Once button is set, this block repeats on every pass with time frozen.
        if (button == true)
        {

           
            GAME_CLEAR = true;

            Time.timeScale = 0;
            park2=false;

            // Progress only moves up to the scene's build index minus one. For example, in build
            // scene 15, LEVEL 13 becomes 14, and later passes stop because 14 < 14 is false. The
            // level-select menu then opens scene 16, which needs LEVEL 14.
            if (PlayerPrefs.GetInt("LEVEL") < Application.loadedLevel - 1)
            {
                PlayerPrefs.SetInt("LEVEL", PlayerPrefs.GetInt("LEVEL") + 1);
                PlayerPrefs.Save();
            }
        }
    }
     
   

    /// <summary>
    /// Waits five seconds of scaled time, then reads rewind: if it is true, play resumes; otherwise
    /// it sets game over and records the pref once.
    /// </summary>
    IEnumerator delay()
    {

        yield return new WaitForSeconds(5f);
        countdown = false;


        if (rewind == true)
        {

            GAMEOVER_FLAG = false;
            rewind_btn = false;

        }

        else if (rewind == false)
        {

            GAMEOVER_FLAG = true;

            if (inters)
            {

                PlayerPrefs.SetInt("Intestritial", 1);

                inters = false;
            }

            rewind_btn = false;
        }



    }

}
