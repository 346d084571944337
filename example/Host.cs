/*
 * Drives the game from text lines instead of a device. The constructor seeds the random generator
 * and clears the static records of input, audio, links, ads, vibration and Android calls. It
 * leaves PlayerPrefs alone, so saved progress carries over, then Load builds the scene and runs
 * one frame. Run splits each line and dispatches it; commands that pass time go through Frame,
 * which steps Engine by FrameStep and rebuilds the whole scene when SceneManager.requestedScene is
 * set. Show turns GameManager, SavingGameData and those static records into a text report.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using CodX.Android;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts: builds the scene, runs frames of 1/60 s and turns the
/// player's input lines into clicks, slider moves, key presses and tilt.
/// </summary>
public class Host
{
    /// <summary>
    /// Wait turns seconds into frames with this step: 0.5 s gives Math.Round(0.5 × 60) = 30 frames,
    /// and less than half a frame gives none.
    /// </summary>
    const float FrameStep = 1f / 60;

    /// <summary>
    /// Replaced by each Load; gm reads through it on every access, so gm follows scene changes.
    /// </summary>
    public SceneBuilder scene;

    /// <summary>A new host is a new start of the game on a phone; saved data stays in PlayerPrefs.Folder.</summary>
    public Host(int seed)
    {
        UnityEngine.Random.InitState(seed);
        Engine.Errors.Clear();
        Input.held.Clear();
        Input.acceleration = Vector3.zero;
        Time.timeScale = 1;
        AudioListener.pause = false;
        Application.lastOpenedURL = null;
        Application.quitAsked = false;
        Advertisement.lastShownZone = null;
        Advertisement.shownCount = 0;
        AndroidCommons.lastVibration = null;
        AndroidJavaObject.calls.Clear();
        GameManager.indexOfNextStep = 0;
        Load();
    }

    public GameManager gm { get { return scene.gameManager; } }

    void Load()
    {
        // The engine is reset before the new objects exist, and Engine.Load is called only after
        // the whole scene is built; the closing frame means the first Show already follows one
        // step.
        Engine.Reset();
        scene = SceneBuilder.Build();
        Engine.Load();
        Frame();
    }

    void Frame()
    {
        Engine.Frame(FrameStep);
        if (SceneManager.requestedScene != null)
        {
            // Cleared before Load so the reload's own frame does not serve the same request again.
            SceneManager.requestedScene = null;
            Load();
        }
    }

    public void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / FrameStep); i > 0; i--)
        {
            Frame();
        }
    }

    /// <summary>Carries out one input line; returns what it prints.</summary>
    public string Run(string line)
    {
        // Repeated spaces are ignored; a blank line prints nothing and runs no frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        // Invariant culture, so decimals always use a dot; a bad number or a missing word throws,
        // and nothing here catches it.
        float Number(int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }
        switch (words[0])
        {
            case "click":
                // Matches only a public, parameterless instance method of GameManager, by exact
                // name.
                MethodInfo button = typeof(GameManager).GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
                if (button == null)
                {
                    return "no button " + words[1] + "\n";
                }
                try
                {
                    button.Invoke(gm, null);
                }
                catch (TargetInvocationException e)
                {
                    // The handler's own exception is unwrapped and recorded, so it appears on
                    // Show's errors line instead of ending the run; a click runs no frame.
                    Engine.Report(e.InnerException);
                }
                return "";
            case "set":
                return Set(words[1], words[2]);
            case "key":
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                // One frame follows so the press falls inside a frame.
                Frame();
                return "";
            case "hold":
                KeyCode key = Enum.Parse<KeyCode>(words[1]);
                Input.held.Add(key);
                // The key is held for exactly the frames Wait runs; "hold X 0" runs none.
                Wait(Number(2));
                Input.held.Remove(key);
                return "";
            case "tilt":
                // Only the reading changes; the ball responds in later frames.
                Input.acceleration = new Vector3(Number(1), Number(2), Number(3));
                return "";
            case "wait":
                Wait(Number(1));
                return "";
            case "show":
                return Show();
            default:
                return "unknown input: " + line + "\n";
        }
    }

    /// <summary>A drag on a slider or a tap on a toggle, with the handler the scene wires to it.</summary>
    string Set(string name, string value)
    {
        // Toggles win over sliders of the same name; only "on", "true" and "1" switch on, and any
        // other word switches off.
        if (scene.toggles.TryGetValue(name, out Toggle toggle))
        {
            toggle.isOn = value == "on" || value == "true" || value == "1";
            return "";
        }
        if (!scene.sliders.TryGetValue(name, out Slider slider))
        {
            return "no slider or toggle " + name + "\n";
        }
        slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        // Sliders are matched by reference and their pair's handler is called here; other sliders,
        // such as the colour ones, get only the value.
        if (slider == gm.vibrationValueSlider_gamePlay || slider == gm.playerMoveSpeedSlider_gamePlay)
        {
            gm.ChangingVibrationIntensityAndPlayerMoveSpeed_gamePlaySliders();
        }
        else if (slider == gm.vibrationValueSlider_mainMenu || slider == gm.playerMoveSpeedSlider_mainMenu)
        {
            gm.ChangingVibrationIntensityAndPlayerMoveSpeed_mainMenuSliders();
        }
        return "";
    }

    /// <summary>What the screen shows, and what the phone did.</summary>
    public string Show()
    {
        SavingGameData saved = gm.GetComponent<SavingGameData>();
        GameObject ball = gm.players[0];
        AudioSource music = gm.gamePlayBgSound.GetComponent<AudioSource>();
        StringBuilder s = new StringBuilder();
        s.AppendLine("panels: " + string.Join(", ", scene.panels.Where(p => p.activeSelf).Select(p => p.name)));
        if (gm.forToastMessage.activeSelf)
        {
            s.AppendLine("toast: " + gm.toastMessageText.text);
        }
        if (gm.youWonPanel.activeSelf)
        {
            s.AppendLine("won: " + gm.timeTakenInCurrentLevelText.text);
        }
        s.AppendLine("level: " + gm.currentLevel + ", highest unlocked: " + saved.maxWonLevelNum + ", balls left: " + saved.noOfLeftBalls);
        s.AppendLine("ball: " + ball.transform.position + (ball.activeInHierarchy ? " shown" : " hidden") + ", camera view: " + gm.cameraPos_Num);
        s.AppendLine("music: " + music.clip + (music.isPlaying && gm.gamePlayBgSound.activeSelf ? " playing" : " off")
            + ", audio paused: " + OnOff(AudioListener.pause) + ", time scale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        s.AppendLine("settings: sound " + OnOff(saved.soundOn) + ", music " + OnOff(saved.musicOn) + ", keyboard " + OnOff(saved.playWithKeyboard)
            + ", mode " + (saved.playModeHorizontal ? "horizontal" : "vertical") + ", vibration " + saved.vibrationIntensityFloat
            + ", speed " + saved.playerMoveSpeed + ", random textures " + OnOff(saved.randomTextureOn));
        // With no startActivity call, the default entry has null args and the report says none;
        // otherwise every recorded call on the object passed to the last startActivity is listed,
        // such as setAction(x).
        var started = AndroidJavaObject.calls.LastOrDefault(c => c.method == "startActivity");
        string activity = started.args == null ? "none" : string.Join(" ", AndroidJavaObject.calls
            .Where(c => c.target == started.args[0]).Select(c => c.method + "(" + string.Join(", ", c.args) + ")"));
        s.AppendLine("phone: url " + (Application.lastOpenedURL ?? "none") + "; vibration " + (AndroidCommons.lastVibration?.ToString() ?? "none")
            + "; ad " + (Advertisement.lastShownZone ?? "none") + " (" + Advertisement.shownCount + " shown); activity " + activity
            + (Application.quitAsked ? "; quit asked" : ""));
        s.AppendLine("errors: " + (Engine.Errors.Count == 0 ? "none" : string.Join(" | ", Engine.Errors.Select(e => e.GetType().Name + ": " + e.Message))));
        return s.ToString();
    }

    static string OnOff(bool on) { return on ? "on" : "off"; }
}
