// Starts the game for one test as the player does, from its own empty PlayerPrefs, and drives it with the typed commands.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game
{
    readonly Commands commands = new Commands();

    // save: PlayerPrefs a save from an earlier start or day holds; scene 1 unless the logo is wanted.
    public Game(Action save = null, int scene = 1)
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        Engine.Reset();
        // A new process: the game's static caches start empty.
        typeof(LoadJson).GetField("tobj", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        LoadJson.pobj = null;
        LoadJson.poba = null;
        LoadJson.pobn = null;
        LoadJson.pobshop = null;
        LoadJson.pobaChieve = null;
        LoadJson.pobaBox = null;
        js002.videojs = 0;
        if (save != null)
        {
            save();
        }
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    // The tutorial done, as a save from an earlier start holds it.
    public static void Played()
    {
        PlayerPrefs.SetInt("fristLogo", 10);
        PlayerPrefs.SetInt("arrShowCount", 4);
        PlayerPrefs.SetInt("NewGuide", 18);
        PlayerPrefs.SetInt("NewGuild", 10);
    }

    // Runs one typed command and returns its answer.
    public string Do(string line)
    {
        StringWriter output = new StringWriter();
        commands.Execute(line, output);
        return output.ToString();
    }

    // The text of the label at a scene path.
    public string Text(string path)
    {
        return Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    public bool Active(string path)
    {
        return Find(path).activeInHierarchy;
    }

    public T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }

    static GameObject Find(string path)
    {
        return Commands.Find(path);
    }
}
