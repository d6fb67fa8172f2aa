using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the console host as a player would and reads what it printed.</summary>
public static class Play
{
    public static void Begin()
    {
        Console.SetOut(new StringWriter());
        Host.Start();
    }

    /// <summary>Runs the commands; answers what the host printed.</summary>
    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return output.ToString();
    }

    /// <summary>From a fresh start with every mission open and every helicopter owned: mission n with helicopter heli.</summary>
    public static GameMAin Mission(int n, int heli = 0)
    {
        Begin();
        PlayerPrefs.SetInt("openlevel", 9);
        PlayerPrefs.SetInt("boughtheli", 3);
        for (int a = 0; a < heli; a++)
        {
            Run("tap next");
        }
        Run("tap select " + heli, "tap level " + n);
        return Obj("GameMAin").GetComponent<GameMAin>();
    }

    public static GameObject Obj(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    public static bool Shown(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    public static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }
}
