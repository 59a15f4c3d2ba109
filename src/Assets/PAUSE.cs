/*
 * Shows the pause, game-over and level-clear overlay for a parking level by reading the static
 * flags of the Parking class. Each case activates the overlay object, hides the control canvas,
 * disables the active control mode's on-screen input, hides the timer and mutes audio. Start
 * resets time and the static flags, because statics keep their values across scene loads.
 */
using UnityEngine;

public class PAUSE : MonoBehaviour
{

    public bool PAUSE_FLAG = false;

    public bool GAMEOVER_FLAG = false;


    public bool RESTART_FLAG;

    public bool GAME_CLEAR;


    public bool MENU_FLAG;

    public bool NEXT_FLAG;

    public GUISkin pauseButtonStyle;

    public GameObject TEXTURE;

    public GameObject canvas;

    public GUISkin PARKBTN;

    /// <summary>
    /// Static request flag: set on game over or clear, and consumed by Update, which writes the
    /// "Intestritial" pref and clears it.
    /// </summary>
    public static bool adv = false;

    public RCCCarControllerV2 cont;

    /// <summary>
    /// The level's Parking component, used only to toggle its timer label.
    /// </summary>
    public Parking timer;

    private bool inters = true;
    void Start()
    {
        // Resets the time scale, because the clear path elsewhere leaves it at 0 when a scene is
        // left.
        Time.timeScale = 1;

        Parking.GAMEOVER_FLAG = false;

        Parking.GAME_CLEAR = false;



        MENU_FLAG = false;

        NEXT_FLAG = false;
        
        RESTART_FLAG = false;

        Time.timeScale = 1;

        timer.timershow = true;

        Parking.rewind_btn = false;
    }

    void Update()
    {
        if (adv)
        {

            PlayerPrefs.SetInt("Intestritial", 1);

            adv = false;
        }

    }

    void OnGUI()
    {

        // Pause button: it shows the overlay and disables input, but it does not change
        // Time.timeScale.
        if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.08f, Screen.width * 0.08f, Screen.height * 0.09f), string.Empty, pauseButtonStyle.customStyles[0]))
        {
            PlayerPrefs.SetInt("Intestritial", 1);


            PAUSE_FLAG = true;

            Parking.rewind_btn = false;

            TEXTURE.SetActive(true);

            canvas.SetActive(false);




            // Only the input of the saved control mode is disabled, and mode 2 also turns off the
            // car controller's wheel steering.
            if (PlayerPrefs.GetInt("Controls") == 1)
            {

                UI.Tilt = false;
            }


            if (PlayerPrefs.GetInt("Controls") == 2)
            {
                UI.steering = false;

                cont.steeringWheelControl = false;

            }

            if (PlayerPrefs.GetInt("Controls") == 3)
            {

                UI.arrows = false;
            }
            


            timer.timershow = false;

            AudioListener.volume = 0;

        }


   
       // This repeats on every OnGUI event while the static flag stays true, so adv is set again
       // each pass and Update writes the pref again each frame.
       if (Parking.GAMEOVER_FLAG == true)
       {
           adv = true;
           Parking.rewind_btn = false;
           GAMEOVER_FLAG = true;

           TEXTURE.SetActive(true);

           canvas.SetActive(false);



           if (PlayerPrefs.GetInt("Controls") == 1)
           {

               UI.Tilt = false;
           }


           if (PlayerPrefs.GetInt("Controls") == 2)
           {
               UI.steering = false;

               cont.steeringWheelControl = false;

           }

           if (PlayerPrefs.GetInt("Controls") == 3)
           {

               UI.arrows = false;
           }
           

           timer.timershow = false;

           AudioListener.volume = 0;
       }

             
       // The clear path mirrors the game-over path, but it marks GAME_CLEAR on this component
       // instead of GAMEOVER_FLAG.
       if(Parking.GAME_CLEAR == true)
       {
           Parking.rewind_btn = false;
           GAME_CLEAR = true;
           adv = true;


           TEXTURE.SetActive(true);

           canvas.SetActive(false);



           if (PlayerPrefs.GetInt("Controls") == 1)
           {

               UI.Tilt = false;
           }


           if (PlayerPrefs.GetInt("Controls") == 2)
           {
               UI.steering = false;

               cont.steeringWheelControl = false;

           }

           if (PlayerPrefs.GetInt("Controls") == 3)
           {

               UI.arrows = false;
           }

           


           timer.timershow = false;

           AudioListener.volume = 0;
       }

    }
}
