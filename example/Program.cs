// Plays the engine's part: builds the scenes, runs the frames and feeds the input read from
// standard input, one command a line. "editor" as argument runs it as Unity's editor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var host = new Host(args.Contains("editor"));
host.Load("splash");
Console.WriteLine(host.Status());
string line;
while ((line = Console.ReadLine()) != null && host.Run(line))
{
}

public class Host
{
    public string sceneName;
    public List<MonoBehaviour> scene;

    public Host(bool editor)
    {
        Application.isEditor = editor;
        Screen.width = 1280;
        Screen.height = 720;
    }

    // Creates the scene's scripts with the fields the inspector sets, then Awake on all, Start on all.
    public void Load(string name)
    {
        Time.pending.Clear();
        Application.loading = null;
        sceneName = name;
        scene = name switch
        {
            "splash" => [new splashScreen { loadingBarFG = new Image() }, new adInitialize()],
            "arabian city" => [new MainMenuScript
            {
                mySkin = new GUISkin { customStyles = Array.ConvertAll(new int[9], _ => new GUIStyle()) },
                texTitle = new Texture(),
                buttonClick = new AudioClip(),
                quitPanel = new GameObject(),
            }, new adInitialize()],
            "1" => [new menuAds(), new rewardedVideo()],
            _ => throw new ArgumentException("no scene named " + name),
        };
        scene.ForEach(script => script.SendMessage("Awake"));
        scene.ForEach(script => script.SendMessage("Start"));
    }

    // One frame of 1/30 s; a level asked for runs from the next frame once it is loaded.
    public void Frame()
    {
        scene.ForEach(script => script.SendMessage("Update"));
        scene.ForEach(script => script.SendMessage("OnGUI"));
        Time.Step(1 / 30.0);
        if (Application.loading?.isDone == true)
        {
            Load(Application.loading.level);
        }
    }

    // Runs one input command, then prints the status; false once the game has quit.
    public bool Run(string command)
    {
        var word = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (word[0])
        {
            case "wait":
                for (var frames = Math.Round(double.Parse(word[1], CultureInfo.InvariantCulture) * 30); frames > 0; frames--)
                {
                    Frame();
                }
                break;
            case "key":
                Input.pressed = Enum.Parse<KeyCode>(word[1]);
                break;
            case "tap":
                GUI.tap = (float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
                break;
            case "send":
                foreach (var script in scene.Where(script => script.GetType().GetMethod(word[1]) != null))
                {
                    script.SendMessage(word[1], word.ElementAtOrDefault(2));
                }
                break;
            case "flag":
                typeof(callingads).GetField(word[1]).SetValue(null, true);
                break;
        }
        if (word[0] != "wait")
        {
            Frame();
        }
        Console.WriteLine(Status());
        return !Application.quit;
    }

    public string Status()
    {
        var menu = scene.OfType<MainMenuScript>().FirstOrDefault();
        var splash = scene.OfType<splashScreen>().FirstOrDefault();
        return $"[{sceneName} at {Time.time:0.##}s] quit panel {(menu?.quitPanel.activeSelf == true ? "shown" : "hidden")}, MusicOn {PlayerPrefs.GetString("MusicOn")}, "
            + $"SoundOn {PlayerPrefs.GetString("SoundOn")}, volume {AudioListener.volume}" + (splash == null ? "" : $", loading bar {splash.loadingBarFG.fillAmount:0.##}");
    }
}
