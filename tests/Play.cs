using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test, started as the example starts it, with typed lines as a player types them.
/// </summary>
public abstract class Play
{
    protected readonly List<string> log = new List<string>();

    protected Play()
    {
        Engine.RealTime = false;
        Engine.Log = log.Add;
        Restart();
    }

    protected static void Restart()
    {
        PlayerPrefs.DeleteAll();
        ChooseCarUIManager.currentCar = 0;
        Host.Start();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static string Text(string name) => Find(name).GetComponent<Text>().text;

    protected static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;

    protected static float Money => PlayerPrefs.GetFloat(Data.tag_money);

    /// <summary>From the menu through garage, mode, track and loading into the race, which then runs for 0.12 s.</summary>
    protected static void Race(int mode, int track = 1)
    {
        Do("tap MainMenu btnPlay", "tap Garage btnPlay", $"tap Mode{mode} LoadTxtMode", "tap ChooseMode btnNext", $"tap Track{track} btnNext", "wait 1.1");
        Assert.Equal(5, Application.loadedLevel);
    }

    protected static GameManager Manager => Find("GameManager").GetComponent<GameManager>();

    protected static IEnumerable<GameObject> Spawned => Engine.Objects.Where(o => o.name.StartsWith("carRandom"));

    /// <summary>A spawned object with a trigger collider (a coin) or a solid one (a car); others are passed until one comes.</summary>
    protected static GameObject SpawnedOne(bool trigger)
    {
        GameObject found;
        while ((found = Spawned.FirstOrDefault(o => o.GetComponent<Collider>().isTrigger == trigger)) == null)
            Do($"touch {Spawned.First().name} Traffic");
        return found;
    }
}
