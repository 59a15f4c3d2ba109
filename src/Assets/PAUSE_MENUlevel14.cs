/*
 * Draws the level-14 pause, game-over and level-clear screens with immediate-mode GUI and turns
 * their buttons into scene loads. It reads the state flags on the PAUSElvl14 component in dev.
 * That component sets PAUSE_FLAG from its own button and copies the other two from
 * PARKINGLEVEL14's static flags. Pause and game over freeze play by setting Time.timeScale to 0.
 * On the end screens, Restart and Next only raise RESTART_FLAG or NEXT_FLAG; Update acts on them
 * on a later frame by clearing PARKINGLEVEL14's static flags and reloading the current or next
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class TEXTURElvl14 : MonoBehaviour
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
    /// pauseStyle styles the end-screen buttons by index (0 restart, 1 menu, 2 next), and
    /// pauseMENUStyle styles the pause-screen buttons (0 resume, 1 restart, 2 menu). Each skin
    /// needs at least three custom styles, or the indexing throws.
    /// </summary>
    public GUISkin pauseStyle;
    public GUISkin pauseMENUStyle;
    public PAUSElvl14 dev;
    /// <summary>
    /// OnGUI raises these from button clicks and Update consumes RESTART_FLAG and NEXT_FLAG.
    /// MENU_FLAG is cleared only in Start, so once set it stays set until the scene changes.
    /// </summary>
    public bool RESTART_FLAG;
    public bool MENU_FLAG, NEXT_FLAG;
    /// <summary>
    /// Both objects are hidden while any menu is drawn and shown again when play resumes or a
    /// reload starts.
    /// </summary>
    public GameObject PAUSE1;
    public GameObject canvas;
    /// <summary>
    /// Vehicle controller whose steering mode is switched to match the saved Controls choice.
    /// </summary>
    public RCCCarControllerV2 cont;
    bool adv;
    bool inters = true;
    // Use this for initialization
    void Start()
    {
        // Static fields outlive scene loads, so they are cleared here; otherwise a reloaded scene
        // would open straight into game over or clear. timeScale is reset because a menu may have
        // left it at 0 before the reload.
        PARKINGLEVEL14.GAMEOVER_FLAG = false;
        PARKINGLEVEL14.GAME_CLEAR = false;
        PAUSE1.SetActive(false);
        MENU_FLAG = false;
        NEXT_FLAG = false;
        RESTART_FLAG = false;
        Time.timeScale = 1;
        canvas.SetActive(false);
        cont.steeringWheelControl = false;
        Parking.rewind_btn = false;
    }

    void Update()
    {
        

        // Update runs before OnGUI in each frame, so a Next click made in OnGUI is handled by the
        // following frame's Update. Build index loadedLevel + 1 is loaded, so index 7 loads 8.
        if (NEXT_FLAG)
        {
            canvas.SetActive(true);
            NEXT_FLAG = false;
            PARKINGLEVEL14.GAME_CLEAR = false;
            PARKINGLEVEL14.GAMEOVER_FLAG = false;
            Application.LoadLevel(Application.loadedLevel + 1);
            Time.timeScale = 1;
            PAUSE1.SetActive(true);
            PARKINGLEVEL14.rewind_btn = false;
            // Controls 1 selects accelerometer steering with the tilt UI, 2 the on-screen wheel,
            // and 3 the arrow buttons. Any other value leaves the inputs unchanged.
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
            dev.timer.timershow = false;
        }
        // Restart reloads the same build index and clears the static flags so the new scene does
        // not reopen a menu.
        if (RESTART_FLAG)
        {
            canvas.SetActive(true);
            PARKINGLEVEL14.rewind_btn = false;
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
            PARKINGLEVEL14.GAME_CLEAR = false;
            PARKINGLEVEL14.GAMEOVER_FLAG = false;
            PAUSE1.SetActive(false);
            RESTART_FLAG = false;
            dev.timer.timershow = false;
        }
    }
    
    void OnGUI()
    {
        
        // OnGUI runs several times per frame, so while dev.PAUSE_FLAG holds, this block reapplies
        // its effects on every call: timeScale 0, hidden canvas, and the current Controls mode's
        // input hidden.
        if (dev.PAUSE_FLAG)
        {
            PARKINGLEVEL14.rewind_btn = false;
            adv = true;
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
            Time.timeScale = 0;
            // On a 1920x1080 screen the banner spans the full width at y 108 and is 162 tall.
            // Every button is 364.8 by 108 at x 748.8, and resume sits at y 378.
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.1f, Screen.width * 1, Screen.height * 0.15f), PAUSE_BANNER);
            PAUSE1.SetActive(false);
            // Resume undoes each pause effect, including the audio that PAUSElvl14 muted. It
            // clears dev.PAUSE_FLAG so this block stops drawing.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.35f, Screen.width * 0.19f, Screen.height * 0.1f), RESUME, pauseMENUStyle.customStyles[0]))
            {

                Time.timeScale = 1;
                PARKINGLEVEL14.rewind_btn = false;
                adv = false;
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
                canvas.SetActive(true);
                dev.PAUSE_FLAG = false;
                dev.timer.timershow = true;
                PAUSE1.SetActive(true);
                AudioListener.volume = 1;
            }
            // Unlike the end screens, the pause-menu Restart reloads immediately instead of
            // raising RESTART_FLAG. It restores input, time and audio in the same call.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), RESTART, pauseMENUStyle.customStyles[1]))
            {
                canvas.SetActive(true);
                PARKINGLEVEL14.rewind_btn = false;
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
                Application.LoadLevel(Application.loadedLevel);
                Time.timeScale = 1;
                PAUSE1.SetActive(true);
                AudioListener.volume = 1;
                dev.timer.timershow = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f), MENU, pauseMENUStyle.customStyles[2]))
            {
                Application.LoadLevel(0);
            }
        }

        // The game-over screen freezes time and offers only Restart and Menu.
        if (dev.GAMEOVER_FLAG)
        {
            PARKINGLEVEL14.rewind_btn = false;
            canvas.SetActive(false);
            cont.steeringWheelControl = false;
            PAUSE1.SetActive(false);
            Time.timeScale = 0;
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.15f, Screen.width * 1, Screen.height * 0.15f), GAMEOVER_BANNER);
            // This sets timeScale back to 1 at once but leaves the reload to Update on a later
            // frame.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), RESTART, pauseStyle.customStyles[0]))
            {
                RESTART_FLAG = true;
                PAUSE1.SetActive(true);
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f), MENU, pauseStyle.customStyles[1]))
            {
                MENU_FLAG = true;
            }
            // MENU_FLAG stays true, so scene 0 is requested on every OnGUI call after the click
            // until the scene changes.
            if (MENU_FLAG)
            {
                Application.LoadLevel(0);
            }
        }
        // The clear screen hides the canvas and the vehicle's wheel control but does not change
        // timeScale here. Next re-enables the current Controls input and raises NEXT_FLAG for
        // Update to load the following scene.
        if (dev.GAME_CLEAR)
        {
            PARKINGLEVEL14.rewind_btn = false;
            canvas.SetActive(false);
            cont.steeringWheelControl = false;
            PAUSE1.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0.15f, Screen.width * 1, Screen.height * 0.15f), CLEAR_BANNER);
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.35f, Screen.width * 0.19f, Screen.height * 0.1f), NEXT, pauseStyle.customStyles[2]))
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
                Time.timeScale = 1;
            }
            // This Restart goes through RESTART_FLAG, so the reload happens in Update on a later
            // frame.
            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.19f, Screen.height * 0.1f), RESTART, pauseStyle.customStyles[0]))
            {
                RESTART_FLAG = true;
                PAUSE1.SetActive(false);
            }

            if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.65f, Screen.width * 0.19f, Screen.height * 0.1f), MENU, pauseStyle.customStyles[1]))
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
