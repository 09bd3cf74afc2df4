// Plays Unity's part for the level scene: builds it as the editor wired it, hands it the level of
// the first argument as the level select would, then plays the other arguments as steps.
using System;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>50 frames a second.</summary>
    const float FrameTime = 0.02f;

    /// <summary>The GameManager of the scene loaded now.</summary>
    public static GameManager GM;

    public static void Main(string[] args)
    {
        MadLevel.arguments = MadLevel.currentLevelName = args.Length > 0 ? args[0] : "L1";
        Load();
        Console.WriteLine("load: " + Status());
        foreach (string step in args.Skip(1))
        {
            if (!Play(step))
                return;
            Console.WriteLine(step + ": " + Status());
        }
    }

    /// <summary>Builds the level scene as the editor wired it and plays its first frame, where Start runs.</summary>
    public static void Load()
    {
        PlayerLoop.Clear();
        GameObject manager = new GameObject("GameManager");
        manager.AddComponent<AudioSource>();
        GM = manager.AddComponent<GameManager>();
        GM.levels = new GameObject[10];
        GM.PlayerPositions = new GameObject[10];
        GM.EndPositions = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            GM.levels[i] = new GameObject("levels[" + i + "]");
            // Each level lies 1000 units along x from the one before; its end 500 past its start.
            GM.PlayerPositions[i] = Child(GM.levels[i], "start", new Vector3(1000 * i, 2, 0));
            GM.EndPositions[i] = Child(GM.levels[i], "end", new Vector3(1000 * i + 500, 2, 0));
            GM.EndPositions[i].AddComponent<Finish>();
        }
        GM.Player = new GameObject[2];
        GM.body = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            GM.Player[i] = new GameObject("rider") { tag = "Player" };
            GM.Player[i].AddComponent<Motorcycle_Controller>();
            GM.Player[i].AddComponent<AudioSource>();
            GM.Player[i].SetActive(false);
            GM.body[i] = Child(GM.Player[i], "body", new Vector3(0, 1, 0));
            GM.body[i].AddComponent<Rigidbody>();
            GM.body[i].AddComponent<Hurdles>();
        }
        GM.Explosion = new GameObject("explosion");
        new GameObject("hazard").AddComponent<Destroy>();
        GM.start = new GameObject("start");
        GM.pause = new GameObject("pause");
        GM.fail = new GameObject("fail");
        GM.success = new GameObject("success");
        GM.rate = new GameObject("rate");
        GM.rate.SetActive(false);
        GM.mobileButtons = new GameObject("buttons");
        GM.Time_text = new GameObject("timer").AddComponent<Text>();
        GM.startText = new GameObject("countdown").AddComponent<Text>();
        GM.ScoreText = new GameObject("score").AddComponent<Text>();
        GM.explosionSound = new AudioClip { name = "explosion" };
        GM.oohSound = new AudioClip { name = "ooh" };
        GM.click = new AudioClip { name = "click" };
        GM.Successound = new AudioClip { name = "success" };
        GM.Failsouind = new AudioClip { name = "fail" };
        new GameObject("Audience Network").AddComponent<InterstitialAdTest>();
        PlayerLoop.Frame(FrameTime);
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Plays one step: wait:S, trigger:Script:Tag, or a GameManager button (Name or Name:N). A load
    /// of this scene builds it again; false once the game has left for another scene.
    /// </summary>
    public static bool Play(string step)
    {
        string[] words = step.Split(':');
        if (words[0] == "wait")
        {
            for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime); i > 0; i--)
                PlayerLoop.Frame(FrameTime);
        }
        else if (words[0] == "trigger")
        {
            Component carrier = (Component)UnityEngine.Object.FindObjectOfType(typeof(GameManager).Assembly.GetType(words[1]));
            GameObject other = new GameObject("collider") { tag = words[2] };
            carrier.gameObject.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
        }
        else
        {
            typeof(GameManager).GetMethod(words[0]).Invoke(GM, words.Skip(1).Select(n => (object)int.Parse(n)).ToArray());
        }
        if (Application.requestedLevel == Application.loadedLevelName)
            Load();
        return Application.requestedLevel == null;
    }

    /// <summary>The timer, the countdown, what shows, timeScale, the rider, the active level and the score.</summary>
    public static string Status()
    {
        GameObject rider = GM.Player[gameplay.count];
        var shown = new[] { GM.start, GM.pause, GM.fail, GM.success, GM.rate, GM.mobileButtons, rider, GM.Explosion }
            .Where(o => o.activeSelf).Select(o => o == GM.Explosion ? "explosion at " + o.transform.position : o.name);
        return string.Format(CultureInfo.InvariantCulture, "timer {0} | countdown {1} | shows {2} | timeScale {3} | steers {4} at {5} | {6} | score {7}",
            GM.Time_text.text, GM.startText.enabled ? GM.startText.text : "-", string.Join(", ", shown), Time.timeScale,
            rider.GetComponent<Motorcycle_Controller>().forMobile, rider.transform.position,
            string.Join(" ", GM.levels.Where(l => l.activeSelf).Select(l => l.name)), GM.ScoreText.text);
    }
}
