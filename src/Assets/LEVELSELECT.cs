/*
 * Draws a two-page level-select menu with immediate-mode GUI and starts the chosen level's scene.
 * Each OnGUI pass draws a full-screen background, then whichever page the first and second flags
 * select, then the back and forward buttons that those flags allow. Each level button is enabled
 * or shown as locked by comparing the saved "LEVEL" PlayerPrefs value with the level's slot, so
 * progress saved by the level scenes decides what is open here. The forward and back buttons only
 * swap the page and button flags, and the new page is drawn on the next OnGUI event.
 */
using UnityEngine;
using UnityEngine.UI;

public class LEVELSELECT : MonoBehaviour {

    /// <summary>
    /// Drawn first in every OnGUI pass so that all buttons are painted on top of it.
    /// </summary>
    public Texture BG;
    /// <summary>
    /// Styles are looked up by index: 0 to 19 are the level buttons, 20 is the back-to-scene-0
    /// button, 21 returns to page one, 22 goes to page two, and 23 is the locked look shared by
    /// every unavailable level.
    /// </summary>
    public GUISkin LEVEL;

 
    public UI button;
    /// <summary>
    /// Page flags. When both are true, both pages draw in the same slots, and the second page's
    /// block runs last and clears fwd1.
    /// </summary>
    public bool second;
    public bool first;
    public bool play;
    /// <summary>
    /// back1 and back2 share one screen rectangle, and the page buttons switch them so that only
    /// one is normally drawn.
    /// </summary>
    public bool back1;
    public bool back2;
    /// <summary>
    /// Rewritten by whichever page block runs, so the forward button shows on page one and hides on
    /// page two.
    /// </summary>
    public bool fwd1;


    /// <summary>
    /// The menu opens on page one with the back-to-scene-0 button. back2 keeps its inspector value
    /// until a page switch sets it, and fwd1 is turned on by the page-one block in the first OnGUI
    /// pass.
    /// </summary>
    void Start ()
    {
        first = true;
        second = false;
        play = false;
        back1 = true;

    }

    void OnGUI()
    {
        // The rectangle spans the whole screen and is recomputed each pass, so the background
        // follows resolution changes.
        GUI.DrawTexture(new Rect(Screen.width * 0,Screen.height * 0,Screen.width * 1,Screen.height * 1), BG);

        // Layout: rows at 40% and 60% of screen height, five columns at 22%, 34%, 46%, 58% and 70%
        // of width, each button 7% by 10% of the screen.
        if (first)
        {
            // Set before the forward button's check later in this same pass, so that button
            // appears in the first frame.
            fwd1 = true;

            // The first level has no unlock check and is always playable; it loads build scene 2.
            if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.4f, Screen.width* 0.07f, Screen.height * 0.1f),string.Empty,LEVEL.customStyles[0]))
                      
            {
                Application.LoadLevel(2);
                    
            }
            // Unlock rule used by every other slot: the button with style index i (1 to 19) is
            // live when saved LEVEL is at least i, and it loads scene i + 2. If the key is absent,
            // GetInt returns 0, so only the first level is open. For example, with LEVEL = 3,
            // styles 1 to 3 (scenes 3 to 5) are live, styles 4 to 9 on this page are locked, and
            // all of page two is locked.
            if (PlayerPrefs.GetInt("LEVEL") >= 1)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[1]))

                    {
                        Application.LoadLevel(3);
                        // Save writes any pending PlayerPrefs changes to disk.
                        PlayerPrefs.Save();
                    }
                }

            else
            {
                // A locked slot is still drawn as a button in style 23, but its return value is
                // ignored, so clicking it does nothing.
                GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.4f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }


            if (PlayerPrefs.GetInt("LEVEL") >= 2)
            {

                if (GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.4f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[2]))

                {
                    Application.LoadLevel(4);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.4f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }
            if (PlayerPrefs.GetInt("LEVEL") >= 3)
            {

                if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.4f,Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[3]))

                {
                    Application.LoadLevel(5);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }

            if (PlayerPrefs.GetInt("LEVEL") >= 4)
            {

                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.4f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[4]))

                {
                    
                    Application.LoadLevel(6);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }
            // Second row of page one: the same unlock rule continues with style 5 and scene 7.
            if (PlayerPrefs.GetInt("LEVEL") >= 5)
            {

                if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[5]))

                {
                    Application.LoadLevel(7);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }

            if (PlayerPrefs.GetInt("LEVEL") >= 6)
            {

                if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.6f,Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[6]))

                {
                    Application.LoadLevel(8);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }
            if (PlayerPrefs.GetInt("LEVEL") >= 7)
            {

                if (GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[7]))

                {
                    Application.LoadLevel(9);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }

            if (PlayerPrefs.GetInt("LEVEL") >= 8)
            {

                if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[8]))

                {
                    Application.LoadLevel(10);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }
            if (PlayerPrefs.GetInt("LEVEL") >= 9)
            {

                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[9]))

                {
                    Application.LoadLevel(11);
                    PlayerPrefs.Save();
                }
            }
            else
            {
                GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
            }
        }
        

        // Page two reuses the same ten positions for styles 10 to 19, loading scenes 12 to 21 when
        // LEVEL is at least 10 to 19.
        if (second)
        {
            // Hides the forward button, because there is no page after this one.
            fwd1 = false;

                // A player needs LEVEL of 10 or more before anything on this page opens; below
                // that, all ten slots show style 23.
                if (PlayerPrefs.GetInt("LEVEL") >= 10)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[10]))

                    {
                        Application.LoadLevel(12);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }

                if (PlayerPrefs.GetInt("LEVEL") >= 11)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[11]))

                    {
                        Application.LoadLevel(13);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
                if (PlayerPrefs.GetInt("LEVEL") >= 12)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[12]))

                    {
                        Application.LoadLevel(14);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
                if (PlayerPrefs.GetInt("LEVEL") >= 13)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[13]))

                    {
                        Application.LoadLevel(15);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }

                if (PlayerPrefs.GetInt("LEVEL") >= 14)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.4f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[14]))

                    {
                        Application.LoadLevel(16);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.4f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
                if (PlayerPrefs.GetInt("LEVEL") >= 15)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[15]))

                    {
                        Application.LoadLevel(17);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }

                if (PlayerPrefs.GetInt("LEVEL") >= 16)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[16]))

                    {
                        Application.LoadLevel(18);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.34f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
                if (PlayerPrefs.GetInt("LEVEL") >= 17)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[17]))

                    {
                        Application.LoadLevel(19);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.46f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }

                if (PlayerPrefs.GetInt("LEVEL") >= 18)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[18]))

                    {
                        Application.LoadLevel(20);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.58f, Screen.height * 0.6f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
                if (PlayerPrefs.GetInt("LEVEL") >= 19)
                {

                    if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[19]))

                    {
                        Application.LoadLevel(21);
                        PlayerPrefs.Save();
                    }
                }
                else
                {
                    GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.6f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[23]);
                }
            

            //buttons for level select.




        }

        // Back button on page one: leaves the menu for build scene 0.
        if (back1)
        {
            if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.8f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[20]))
            {
                Application.LoadLevel(0);
              
            }
            }

          if (back2)
          {

            // Back button on page two: it does not load a scene, it only restores the page-one
            // flags, and fwd1 is turned back on by the page-one block in the next pass.
            if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.8f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[21]))
            {
                first = true;
                second = false;
                back1 = true;
                back2 = false;
                
            }
        }

        if (fwd1)
        {
            // The forward button changes the flags after page one has already been drawn in this
            // pass, so page two and the page-two back button appear from the next OnGUI event.
            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.8f , Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, LEVEL.customStyles[22]))
            {
                first = false;
                second = true;
                back1 = false;
                back2 = true;
            }
        }

    }

}
