/*
 * Draws the pause, game-over and level-clear screens for scenes driven by Parking, and turns their
 * buttons into scene loads. It reads the state flags on the PAUSE component in dev and shows or
 * hides the countdown label through timer.timershow. Pause, game over and clear each set
 * Time.timeScale to 0. End-screen Restart and Next only raise RESTART_FLAG or NEXT_FLAG, and
 * Update handles them on a later frame by clearing Parking's static flags and loading the current
 * or next build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEXTURE : MonoBehaviour
{
    public Texture PAUSE;
    public Texture PAUSE_BANNER;
    public Texture RESUME;
    public Texture RESTART;
    public Texture MENU;
    public Texture GAMEOVER_BANNER;
    public Texture CLEAR_BANNER;
    public Texture NEXT;
    /// <summary>
    /// pauseStyle indexes 0 restart, 1 menu and 2 next on the end screens. pauseMENUStyle indexes 0
    /// resume, 1 restart and 2 menu on the pause screen.
    /// </summary>
    public GUISkin pauseStyle;
    public GUISkin pauseMENUStyle;
    public PAUSE dev;
    public bool RESTART_FLAG;
    public bool MENU_FLAG, NEXT_FLAG;
    public GameObject  PAUSE1;
    public GameObject canvas;
    public RCCCarControllerV2 cont;
    /// <summary>
    /// Parking component whose timershow hides the countdown label while any menu is up.
    /// </summary>
    public Parking timer;
    bool adv;
    public GUISkin PARKBTN;
    bool inters = true;
    // Use this for initialization
    void Start()
    {
        // Parking's static flags persist across scene loads, so each scene start clears them,
        // resets time and hides the timer label.
        Parking.GAMEOVER_FLAG = false;
        Parking.GAME_CLEAR = false;
        PAUSE1.SetActive(false);
        MENU_FLAG = false;
        NEXT_FLAG = false;
        RESTART_FLAG = false;
        Time.timeScale = 1;
        canvas.SetActive(false);
        cont.steeringWheelControl = false;
        timer.timershow = false;
        Parking.rewind_btn = false;
    }

    void Update()
    {
      

        // A Next click in OnGUI is seen here on the next frame because Update runs first. The
        // saved Controls choice is reapplied before loadedLevel + 1 is loaded, so index 3 leads to
        // 4.
        if (NEXT_FLAG)
        {
            canvas.SetActive(true);
            Parking.rewind_btn = false;
            // Controls 1 selects accelerometer steering with the tilt UI, 2 the on-screen wheel,
            // and 3 arrows. Other values change nothing.
            if (PlayerPrefs.GetInt("Controls") == 1)
            {
                cont.steeringWheelControl = false;
                cont.useAccelerometerForSteer = true;
                UI.arrows = false;
                UI.steering = false;
                UI.Tilt = true;
            }
            if (PlayerPrefs.GetInt("Controls") == 2)
            {
                cont.steeringWheelControl = true;
                cont.useAccelerometerForSteer = false;
                UI.steering = true;
                UI.arrows = false;
                UI.Tilt = false;
            }
            if (PlayerPrefs.GetInt("Controls") == 3)
            {
                cont.steeringWheelControl = false;
                cont.useAccelerometerForSteer = false;
                UI.Tilt = false;
                UI.arrows = true;
                UI.steering = false;
            }
            timer.timershow = true;
            NEXT_FLAG = false;
            Parking.GAME_CLEAR = false;
            Parking.GAMEOVER_FLAG = false;
            Application.LoadLevel(Application.loadedLevel + 1);
            Time.timeScale = 1;
            PAUSE1.SetActive(true);
        }
        // Restart reloads the same build index and clears the static flags so the reloaded scene
        // does not reopen a menu.
        if (RESTART_FLAG)
        {
            canvas.SetActive(true);
            timer.timershow = true;
            Parking.rewind_btn = false;
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
            Parking.GAME_CLEAR = false;
            Parking.GAMEOVER_FLAG = false;
            PAUSE1.SetActive(false);
            RESTART_FLAG = false;
        }
    }
   
    void OnGUI()
    {
        // While dev.PAUSE_FLAG holds, every OnGUI call refreezes time and hides the canvas, the
        // timer label and the rewind button.
        if (dev.PAUSE_FLAG )
        {
            adv = true;
            Time.timeScale = 0;
            canvas.SetActive(false);
            timer.timershow = false;
            Parking.rewind_btn = false;
           // On a 1280x720 screen the banner is at y 72 and 108 tall across the full width. Each
           // button is 243.2 by 72 at x 499.2.
           GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.1f, Screen.width * 1, Screen.height * 0.15f), PAUSE_BANNER);
            PAUSE1.SetActive(false);
            // Resume restores time, the current Controls input, the timer label and audio. It
            // clears dev.PAUSE_FLAG so the pause screen stops drawing.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.35f, Screen.width * 0.19f, Screen.height * 0.1f), RESUME, pauseMENUStyle.customStyles[0]))
            {

                Time.timeScale = 1;
                canvas.SetActive(true);
                adv = true;
                if (PlayerPrefs.GetInt("Controls") == 1)
                {
                    UI.Tilt = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 2)
                {
                    UI.steering = true;
                    cont.steeringWheelControl = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 3)
                {
                    UI.arrows = true;
                }
                timer.timershow = true;
                dev.PAUSE_FLAG = false;
                PAUSE1.SetActive(true);
                AudioListener.volume = 1;
            }
            // The pause-menu Restart reloads immediately rather than through RESTART_FLAG.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f),RESTART, pauseMENUStyle.customStyles[1]))
            {
                canvas.SetActive(true);
                if (PlayerPrefs.GetInt("Controls") == 1)
                {
                    UI.Tilt = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 2)
                {
                    UI.steering = true;
                    cont.steeringWheelControl = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 3)
                {
                    UI.arrows = true;
                }
                timer.timershow = true;
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;
                PAUSE1.SetActive(true);
                AudioListener.volume = 1;
            }
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f), MENU, pauseMENUStyle.customStyles[2]))
            {
                Application.LoadLevel(0);
            }
        }
        // The game-over screen freezes time and offers Restart or Menu.
        if (dev.GAMEOVER_FLAG )
        {
            canvas.SetActive(false);
            Parking.rewind_btn = false;
            PAUSE1.SetActive(false);
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.15f, Screen.width * 1, Screen.height * 0.15f), GAMEOVER_BANNER);
            // Time and audio are restored at once, and the reload is left to Update on a later
            // frame.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), RESTART, pauseStyle.customStyles[0]))
            {
                RESTART_FLAG = true;
                PAUSE1.SetActive(true);
                Time.timeScale = 1;
                AudioListener.volume = 1;
            }

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f), MENU, pauseStyle.customStyles[1]))
            {
                MENU_FLAG = true;
            }
            // MENU_FLAG is never reset here, so scene 0 is requested on each OnGUI call after the
            // click.
            if (MENU_FLAG)
            {
                Application.LoadLevel(0);
            }
        }
        // Clearing Parking.park stops Parking from drawing its park button behind this screen.
        // timeScale 0 halts the countdown.
        if (dev.GAME_CLEAR )
        {
            canvas.SetActive(false);
            timer.timershow = false;
            Time.timeScale = 0;
            Parking.rewind_btn = false;
            Parking.park = false;
            PAUSE1.SetActive(false);
            // Next restores the input for the current Controls value plus time and audio. It
            // leaves the scene change to Update through NEXT_FLAG.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.35f, Screen.width * 0.19f, Screen.height * 0.1f), NEXT,pauseStyle.customStyles[2]))
            {
                NEXT_FLAG = true;
                PAUSE1.SetActive(false);
                if (PlayerPrefs.GetInt("Controls") == 1)
                {
                    UI.Tilt = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 2)
                {
                    UI.steering = true;
                    cont.steeringWheelControl = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 3)
                {
                    UI.arrows = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 1)
                {
                    UI.Tilt = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 2)
                {
                    UI.steering = true;
                    cont.steeringWheelControl = true;
                }
                if (PlayerPrefs.GetInt("Controls") == 3)
                {
                    UI.arrows = true;
                }
                Time.timeScale = 1;
                AudioListener.volume = 1;
            }
            PAUSE1.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.15f, Screen.width * 1, Screen.height * 0.15f), CLEAR_BANNER);
            // Restart from the clear screen also reloads through RESTART_FLAG in Update.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), RESTART, pauseStyle.customStyles[0]))
            {
                RESTART_FLAG = true;
                PAUSE1.SetActive(false);
                AudioListener.volume = 1;
            }

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f),MENU,  pauseStyle.customStyles[1]))
            {
                MENU_FLAG = true;
            }
            if (MENU_FLAG)
            {
                Application.LoadLevel(0);
            }
        }
    }
   
}
