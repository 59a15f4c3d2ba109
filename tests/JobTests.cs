/*
 * Runs the built player as a dotnet process once per test and checks the text it prints after each
 * command. Play sends the whole command list at once and cuts the output into screens at blank
 * lines. Each test then indexes those screens by command position and checks the drawn GUI items,
 * active objects, time scale, volume, prefs and loaded scene.
 */
using System.Diagnostics;
using Xunit;

// One test a job of ../shared/JOBS.md, each through the player (the start) as a player would use it.
public class JobTests
{
    /// <summary>
    /// The tests spread this list into their command arrays with .., so it counts as four commands
    /// when working out screen indexes.
    /// </summary>
    static readonly string[] parkInPlace = { "enter LF", "enter LB", "enter RF", "enter RB" };
    /// <summary>
    /// In the tests, a trailing newline after these constants checks that nothing else was drawn
    /// after them.
    /// </summary>
    const string gameOver = "[texture GAMEOVER_BANNER] [button RESTART] [button MENU]";
    const string cleared = "[button NEXT] [texture CLEAR_BANNER] [button RESTART] [button MENU]";
    const string paused = "[texture PAUSE_BANNER] [button RESUME] [button RESTART] [button MENU]";

    // Runs the player on the commands; screens[0] is the start's screen, screens[i] the one after command i.
    static string[] Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using Process player = Process.Start(start)!;
        // Closing input after the last command lets the player reach end of input and exit.
        // Reading to the end before WaitForExit keeps a full output pipe from blocking the child.
        player.StandardInput.Write(string.Join("\n", commands) + "\n");
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        // A command that cannot be carried out still prints its own screen, such as no button
        // level3 on the screen, so there stays one screen per command.
        return output.Split("\n\n");
    }

    [Fact]
    public void LevelSelectOpensLevelOneAndTheLevelAfterEachCleared()
    {
        // With LEVEL at 1, level2 opens and loads scene 3. Scenes are one above their level
        // number, as in scene 2 (level 1).
        string[] screens = Play("click locked", "pref LEVEL 1", "wait 0.02", "click level3", "click level2");
        Assert.Contains("[texture BG] [button level1] [button locked] [button locked]", screens[0]);
        Assert.StartsWith("scene 1 ", screens[1]);
        Assert.Contains("[button level1] [button level2] [button locked] [button locked]", screens[3]);
        Assert.StartsWith("no button level3 on the screen", screens[4]);
        Assert.StartsWith("scene 3 ", screens[5]);
    }

    [Fact]
    public void LevelSelectPagesForwardAndBackThenBackToTheMenu()
    {
        // With LEVEL at 10, the next page shows level11 open and no forward button. A second back
        // leaves the first page for scene 0.
        string[] screens = Play("pref LEVEL 10", "click forward", "click back", "click back");
        Assert.Contains("[texture BG] [button level11] [button locked] [button locked]", screens[2]);
        Assert.DoesNotContain("[button forward]", screens[2]);
        Assert.Contains("[button level10] [button back] [button forward]", screens[3]);
        Assert.StartsWith("scene 0:", screens[4]);
    }

    [Fact]
    public void TimerCountsDownAndLosesTheLevelAtZero()
    {
        // The clock already reads 0:59.98 on the load's own screen, and wait 1 takes exactly one
        // second off. Wait 60 runs it out.
        string[] screens = Play("load 2", "wait 1", "wait 60");
        Assert.Contains("[button pause] [label 0:59.98]", screens[1]);
        Assert.Contains("[label 0:58.98]", screens[2]);
        Assert.Contains("drawn: " + gameOver + "\n", screens[3]);
        Assert.Contains("timeScale 0", screens[3]);
        Assert.Contains("Intestritial=1", screens[3]);
    }

    [Fact]
    public void ParkingInAllFourTriggersClearsTheLevelOnce()
    {
        // Park shows only while all four triggers hold the car (screens 5 and 7, not 4 or 6). The
        // second clear at 14 leaves LEVEL at 1.
        string[] screens = Play(["load 2", .. parkInPlace, "exit RB", "enter RB", "click park", "click RESTART", .. parkInPlace, "click park", "click MENU", "load 1"]);
        Assert.DoesNotContain("[button park]", screens[4]);
        Assert.Contains("[button park]", screens[5]);
        Assert.DoesNotContain("[button park]", screens[6]);
        Assert.Contains("[button park]", screens[7]);
        Assert.Contains("drawn: " + cleared + "\n", screens[8]);
        Assert.Contains("timeScale 0", screens[8]);
        Assert.Contains("LEVEL=1\n", screens[8]);
        Assert.Contains("LEVEL=1\n", screens[14]);
        Assert.Contains("[button level1] [button level2] [button locked]", screens[16]);
    }

    [Fact]
    public void CrashOffersRewindAndLosesTheLevelWithoutIt()
    {
        // After the 4.5-second wait only the clock's whole seconds are checked. A crash with no
        // rewind ends in game over.
        string[] screens = Play("load 2", "hit OBSTACLE", "wait 1", "click rewind", "wait 4.5", "hit OBSTACLE", "wait 6");
        Assert.Contains("[button rewind]", screens[2]);
        Assert.Contains("volume 0", screens[2]);
        Assert.DoesNotContain("[button rewind]", screens[4]);
        Assert.Contains("drawn: [button pause] [label 0:54.", screens[5]);
        Assert.Contains("[button rewind]", screens[6]);
        Assert.Contains("drawn: " + gameOver + "\n", screens[7]);
    }

    [Fact]
    public void PauseStopsAndHidesThePlayUntilResumeRestartOrMenu()
    {
        // The clock reads 0:58.92 on resume at 5, so the second spent paused at 4 was not counted.
        // RESTART at 11 brings back 0:59.98.
        string[] screens = Play(["load 2", "wait 1", "click pause", "wait 1", "click RESUME", .. parkInPlace, "click pause", "click RESTART", "click pause", "click MENU"]);
        Assert.Contains("drawn: " + paused + "\nactive: menu, rewind manager, car\ntimeScale 0, volume 0", screens[3]);
        Assert.Contains("drawn: [button pause] [label 0:58.92]\nactive: pause button, menu, controls canvas, rewind manager, car\ntimeScale 1, volume 1", screens[5]);
        Assert.Contains(paused + " [button park]", screens[10]);
        Assert.Contains("scene 2 (level 1)\ndrawn: [button pause] [label 0:59.98]\n", screens[11]);
        Assert.StartsWith("scene 0:", screens[13]);
    }

    [Fact]
    public void EndScreensRestartGoToMenuOrToTheNextLevel()
    {
        // Restarting from game over shows 1:0.00. NEXT from level 20 asks for scene 22, so scene
        // 21 stays.
        string[] screens = Play(["load 2", "wait 61", "click RESTART", "wait 61", "click MENU", "load 20", .. parkInPlace, "click park", "click NEXT", .. parkInPlace, "click park", "click NEXT"]);
        Assert.Contains("scene 2 (level 1)\ndrawn: [button pause] [label 1:0.00]\n", screens[3]);
        Assert.StartsWith("scene 0:", screens[5]);
        Assert.Contains("scene 21 (level 20)\ndrawn: [button pause]", screens[12]);
        Assert.StartsWith("scene 22 is not in this game: the scene stays\nscene 21 ", screens[18]);
    }

    [Theory]
    [InlineData(1, "UI.arrows False, UI.steering False, UI.Tilt True, steeringWheelControl False, useAccelerometerForSteer True", "UI.Tilt False, steeringWheelControl False, useAccelerometerForSteer True")]
    [InlineData(2, "UI.arrows False, UI.steering True, UI.Tilt False, steeringWheelControl True, useAccelerometerForSteer False", "UI.steering False, UI.Tilt False, steeringWheelControl False")]
    [InlineData(3, "UI.arrows True, UI.steering False, UI.Tilt False, steeringWheelControl False, useAccelerometerForSteer False", "UI.arrows False, UI.steering False")]
    public void ControlSchemeIsSetAtStartAndOffBehindPauseAndEndScreens(int scheme, string on, string off)
    {
        // Scheme 1 is tilt, 2 the steering wheel and 3 the arrows. Each is off behind pause at 3
        // and clear at 9, and on again in scene 3.
        string[] screens = Play(["pref Controls " + scheme, "load 2", "click pause", "click RESUME", .. parkInPlace, "click park", "click NEXT"]);
        Assert.Contains(on, screens[2]);
        Assert.Contains(off, screens[3]);
        Assert.Contains(on, screens[4]);
        Assert.Contains(off, screens[9]);
        Assert.Contains("scene 3 ", screens[10]);
        Assert.Contains(on, screens[10]);
    }

    [Fact]
    public void LevelFourteenHasTwoPlacesAndOpensOnlyLevelFifteen()
    {
        // Parking at LF1 to RB1 shows GO TO NEXT PLACE instead of a clear. Here the clear banner
        // comes before NEXT, and LEVEL goes from 13 to 14.
        string[] screens = Play(["pref LEVEL 13", "load 15", "enter LF1", "enter LB1", "enter RF1", "enter RB1", "click park", "exit LF1", "exit LB1", "exit RF1", "exit RB1", .. parkInPlace, "click park2", "wait 1", "click NEXT", "load 1", "click forward"]);
        Assert.Contains("[button park]", screens[6]);
        Assert.DoesNotContain("[button park2]", screens[6]);
        Assert.Contains("[label GO TO NEXT PLACE]", screens[7]);
        Assert.Contains("active: pause button, controls canvas, rewind manager, car, PLACE", screens[7]);
        Assert.DoesNotContain("[button park]", screens[11]);
        Assert.Contains("[button park2]", screens[15]);
        Assert.Contains("[texture CLEAR_BANNER] [button NEXT] [button RESTART] [button MENU]", screens[16]);
        Assert.Contains("LEVEL=14\n", screens[17]);
        Assert.StartsWith("scene 16 ", screens[18]);
        Assert.Contains("[button level14] [button level15] [button locked]", screens[20]);
    }

    [Fact]
    public void LevelFourteenPausesCrashesAndEndsAsTheOtherLevels()
    {
        // The screens match the level-one pause and crash tests, shifted by one for the pref.
        string[] screens = Play("pref Controls 3", "load 15", "click pause", "click RESUME", "hit OBSTACLE", "wait 1", "click rewind", "wait 4.5", "hit OBSTACLE", "wait 6", "click RESTART", "wait 61", "click MENU");
        Assert.Contains("drawn: " + paused + "\nactive: menu, rewind manager, car\ntimeScale 0, volume 0", screens[3]);
        Assert.Contains("UI.arrows False", screens[3]);
        Assert.Contains("drawn: [button pause] [label 0:59.92]\nactive: pause button, menu, controls canvas, rewind manager, car\ntimeScale 1, volume 1", screens[4]);
        Assert.Contains("UI.arrows True", screens[4]);
        Assert.Contains("[button rewind]", screens[5]);
        Assert.Contains("volume 0", screens[5]);
        Assert.Contains("drawn: [button pause] [label 0:54.", screens[8]);
        Assert.Contains("[button rewind]", screens[9]);
        Assert.Contains("drawn: " + gameOver + "\n", screens[10]);
        Assert.Contains("scene 15 (level 14)\ndrawn: [button pause]", screens[11]);
        Assert.Contains("drawn: " + gameOver + "\n", screens[12]);
        Assert.StartsWith("scene 0:", screens[13]);
    }
}
