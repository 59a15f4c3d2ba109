/*
 * Draws the level-14 pause button and converts PARKINGLEVEL14's static game-over and clear flags
 * into instance flags that TEXTURElvl14 reads through its dev field. Each of the three states
 * hides the steering input for the saved Controls choice, hides the canvas and timer label, shows
 * the TEXTURE object, and mutes audio. The end states also raise the static adv flag, which Update
 * turns into a PlayerPrefs write.
 */
using UnityEngine;
using UnityEngine.UI;

public class PAUSElvl14 : MonoBehaviour
{
    public bool PAUSE_FLAG;
    public bool GAMEOVER_FLAG;
    public bool RESTART_FLAG;
    public bool GAME_CLEAR;
    public bool MENU_FLAG;
    public bool NEXT_FLAG;
    public GUISkin pauseButtonStyle;
    public GameObject TEXTURE;
    public GameObject canvas;
    public RCCCarControllerV2 cont;
    public PARKINGLEVEL14 timer;
    /// <summary>
    /// This static is shared by all instances. OnGUI raises it on game over or clear, and Update
    /// writes the Intestritial key and clears it.
    /// </summary>
    public static bool adv = false;
    bool inters = true;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        PARKINGLEVEL14.GAMEOVER_FLAG = false;
        PARKINGLEVEL14.GAME_CLEAR = false;
        MENU_FLAG = false;
        NEXT_FLAG = false;
        RESTART_FLAG = false;
        Time.timeScale = 1;
        PARKINGLEVEL14.rewind_btn = false;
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
        // The pause button sits at the top left: 1.92, 54 with size 153.6 by 97.2 on a 1920x1080
        // screen. It has an empty label, so its look comes entirely from style 0.
        if (GUI.Button(new Rect(Screen.width * 0.001f, Screen.height * 0.05f, Screen.width * 0.08f, Screen.height * 0.09f), string.Empty, pauseButtonStyle.customStyles[0]))
        {
            PlayerPrefs.SetInt("Intestritial", 1);
            PARKINGLEVEL14.rewind_btn = false;
            timer.timershow = false;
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
            PAUSE_FLAG = true;
            TEXTURE.SetActive(true);
            canvas.SetActive(false);
            timer.timershow = false;
            AudioListener.volume = 0;
        }
        // This is polled on every OnGUI call, so while the static flag holds, the mirroring and
        // muting repeat each call and adv is raised again each time.
        if (PARKINGLEVEL14.GAMEOVER_FLAG)
        {
            PARKINGLEVEL14.rewind_btn = false;
            GAMEOVER_FLAG = true;
            TEXTURE.SetActive(true);
            canvas.SetActive(false);
            adv = true;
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
        // Clear is handled the same way as game over, but sets GAME_CLEAR for the clear screen.
        if (PARKINGLEVEL14.GAME_CLEAR)
        {
            PARKINGLEVEL14.rewind_btn = false;
            GAME_CLEAR = true;
            TEXTURE.SetActive(true);
            canvas.SetActive(false);
            adv = true;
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
