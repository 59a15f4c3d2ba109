// The start: does Unity's part for the game with the stand-in engine of stubs/UnityEngine. It builds each
// scene from the real scripts, runs frames, passes a player's input to them and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps the current scene's car and its controller so that Touch and Print can reach them; Build
/// clears both on each scene it accepts.
/// </summary>
public static class Program
{
    /// <summary>
    /// Real seconds per frame; wait turns seconds into frames with it, so wait 1 runs 50 frames and
    /// wait 0 still runs one, because of Math.Max.
    /// </summary>
    const float frameTime = 0.02f;
    static GameObject car;
    static RCCCarControllerV2 controller;

    public static void Main()
    {
        // Must be set before the first Load, which builds the scene through buildScene.
        Engine.buildScene = Build;
        // Scene 1 is the level select; the frame after it runs Start and fills GUI.drawn, so the
        // first Print has a screen to show.
        Engine.Load(1);
        Frame(null);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped so repeated spaces make no empty words; a blank line gives
            // an empty command, which prints the help.
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Print();
        }
    }

    static void Run(string[] words)
    {
        string command = words.Length == 0 ? "" : words[0];
        // The words after the command, joined by single spaces, so a button name with spaces can
        // be clicked.
        string argument = string.Join(" ", words.Skip(1));
        int number;
        float seconds;
        if (command == "load" && int.TryParse(argument, out number))
        {
            // When Build refuses the number, the old scene and loadedLevel stay, and the frame
            // still runs.
            Engine.Load(number);
            Frame(null);
        }
        else if (command == "pref" && words.Length == 3 && int.TryParse(words[2], out number))
            PlayerPrefs.SetInt(words[1], number);
        else if (command == "click" && words.Length > 1)
            Click(argument);
        else if ((command == "enter" || command == "exit" || command == "hit") && words.Length == 2)
        {
            // The message reaches only the car's started scripts on active objects; the next frame
            // lets Update and OnGUI react to it.
            Touch(command, argument);
            Frame(null);
        }
        else if (command == "wait" && float.TryParse(argument, out seconds))
            for (int i = Math.Max(1, (int)Math.Round(seconds / frameTime)); i > 0; i--)
                Frame(null);
        else
            Console.WriteLine("commands: load N, pref KEY VALUE, click NAME, enter TAG, exit TAG, hit TAG, wait SECONDS");
    }

    // A frame; when it loads a scene, one more, so that the new scene has started and drawn.
    static void Frame(Vector2? click)
    {
        // The click goes only to the first frame, so a scene loaded by it never sees the click
        // again.
        if (Engine.Frame(frameTime, click))
            Engine.Frame(frameTime, null);
    }

    // Clicks the middle of the named button on the screen, then runs one more frame for what the click set off.
    static void Click(string name)
    {
        // GUI.drawn holds the last, clickless OnGUI pass, so positions match the printed screen;
        // only the first entry with the name is clicked.
        foreach ((string what, Rect position) in GUI.drawn)
            if (what == "button " + name)
            {
                Frame(position.center);
                Frame(null);
                return;
            }
        Console.WriteLine("no button " + name + " on the screen");
        // A missing button still costs one frame without a click.
        Frame(null);
    }

    // The car enters or leaves a trigger, or runs into an object, that has the tag.
    static void Touch(string command, string tag)
    {
        // Build clears car and sets it only for scenes from 2, so scenes 0 and 1 have none.
        if (car == null)
        {
            Console.WriteLine("no car in this scene");
            return;
        }
        // The touched thing is a new object named and tagged with the tag; it is not in
        // Engine.objects, so it gets no frames and is not listed as active.
        GameObject other = new GameObject(tag) { tag = tag };
        if (command == "hit")
            Engine.Send(car, "OnCollisionEnter", new Collision { gameObject = other });
        else
            Engine.Send(car, command == "enter" ? "OnTriggerEnter" : "OnTriggerExit", new Collider { gameObject = other });
    }

    // Builds a scene's objects with the fields that the scripts read set as the Unity scene sets them.
    static bool Build(int scene)
    {
        // Scene 0 is the main menu, 1 the level select, 2 to 21 levels 1 to 20; false makes
        // Engine.Load put the old objects back.
        if (scene < 0 || scene > 21)
        {
            Console.WriteLine("scene " + scene + " is not in this game: the scene stays");
            return false;
        }
        car = null;
        controller = null;
        if (scene == 1)
        {
            LEVELSELECT select = Add("level select").AddComponent<LEVELSELECT>();
            select.BG = new Texture("BG");
            // Indices 0 to 19 are level1 to level20, then back, back, forward and locked at 20 to
            // 23.
            select.LEVEL = Skin(Enumerable.Range(1, 20).Select(k => "level" + k).Concat(new[] { "back", "back", "forward", "locked" }).ToArray());
        }
        if (scene < 2)
            return true;
        // Scene 15 is level 14, which has its own parking, pause and texture scripts with extra
        // fields.
        bool level14 = scene == 15;
        GameObject pauseButton = Add("pause button");
        GameObject menu = Add("menu");
        // Inactive, so its texture script neither starts nor draws until something activates the
        // menu.
        menu.SetActive(false);
        GameObject canvas = Add("controls canvas");
        canvas.AddComponent<UI>();
        Add("rewind manager").AddComponent<RewindManager>();
        car = Add("car");
        controller = car.AddComponent<RCCCarControllerV2>();

        // dynamic lets the same field assignments reach either script type, looked up by name when
        // the line runs; the cast gives the conditional one type.
        dynamic parking = level14 ? car.AddComponent<PARKINGLEVEL14>() : (MonoBehaviour)car.AddComponent<Parking>();
        parking.start_time = 60f;
        parking.k = controller;
        parking.Label = new GUISkin { label = new GUIStyle("label"), textField = new GUIStyle("textField") };
        // park and park2 take indices 0 and 1, rewind index 5; the empty names fill 2 to 4.
        parking.PARKBTN = Skin("park", "park2", "", "", "", "rewind");

        dynamic pause = level14 ? pauseButton.AddComponent<PAUSElvl14>() : (MonoBehaviour)pauseButton.AddComponent<PAUSE>();
        pause.pauseButtonStyle = Skin("pause");
        pause.TEXTURE = menu;
        pause.canvas = canvas;
        pause.cont = controller;
        pause.timer = parking;

        dynamic texture = level14 ? menu.AddComponent<TEXTURElvl14>() : (MonoBehaviour)menu.AddComponent<TEXTURE>();
        texture.PAUSE_BANNER = new Texture("PAUSE_BANNER");
        texture.GAMEOVER_BANNER = new Texture("GAMEOVER_BANNER");
        texture.CLEAR_BANNER = new Texture("CLEAR_BANNER");
        texture.RESUME = new Texture("RESUME");
        texture.RESTART = new Texture("RESTART");
        texture.MENU = new Texture("MENU");
        texture.NEXT = new Texture("NEXT");
        texture.pauseStyle = Skin("restart", "menu", "next");
        texture.pauseMENUStyle = Skin("resume", "restart", "menu");
        texture.dev = pause;
        texture.PAUSE1 = pauseButton;
        texture.canvas = canvas;
        texture.cont = controller;
        // Only level 14 gets an inactive PLACE object and hands its parking script the pause
        // script; other levels give the texture script the parking script as timer.
        if (level14)
        {
            GameObject place = Add("PLACE");
            place.SetActive(false);
            parking.PLACE = place;
            parking.pauseclass = pause;
        }
        else
            texture.timer = parking;
        return true;
    }

    static GameObject Add(string name)
    {
        // Engine.objects is here the new list Engine.Load set up before calling Build, so the
        // object joins the scene being loaded.
        GameObject o = new GameObject(name);
        Engine.objects.Add(o);
        return o;
    }

    static GUISkin Skin(params string[] names)
    {
        // Each name becomes one custom style in order, so a script's index into customStyles picks
        // the name at that position.
        return new GUISkin { customStyles = names.Select(name => new GUIStyle(name)).ToArray() };
    }

    // The screen, ended by a blank line.
    static void Print()
    {
        // Set by Engine.Load only when a scene is built.
        int scene = Application.loadedLevel;
        if (scene == 0)
            Console.WriteLine("scene 0: the main menu, which is not part of this code");
        else
        {
            // Scene n above 1 is level n - 1, so scene 15 prints level 14.
            Console.WriteLine("scene " + scene + (scene == 1 ? " (level select)" : " (level " + (scene - 1) + ")"));
            Console.WriteLine("drawn: " + string.Join(" ", GUI.drawn.Select(d => "[" + d.what + "]")));
            Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
            Console.WriteLine("timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
            Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
            Console.Write("UI.arrows " + UI.arrows + ", UI.steering " + UI.steering + ", UI.Tilt " + UI.Tilt);
            // The controller's fields are printed only when the scene has a car.
            if (controller != null)
                Console.Write(", steeringWheelControl " + controller.steeringWheelControl + ", useAccelerometerForSteer " + controller.useAccelerometerForSteer);
            Console.WriteLine(", RewindStarted " + RewindManager.RewindStarted);
        }
        Console.WriteLine();
    }
}
