using System;
using System.IO;
using System.Linq;
using com.example.myapp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as example/ does, a new scene a test, from a clean save folder and clean statics,
/// with the same random numbers each run.
/// </summary>
static class Game
{
    public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "diary-tree-tests-" + Environment.ProcessId);
    public static readonly string infoFile = Path.Combine(dataPath, "playerInfo.dat");
    public static readonly string leafFile = Path.Combine(dataPath, "savedLeafData", "PersistentDictionaryLeaf.txt");

    public static UIManagerScript ui;
    public static StringWriter log;

    // One save folder for the whole run, set before any script runs.
    static Game() => Application.persistentDataPath = dataPath;

    /// <summary>A new scene and its first frame; save, when given, writes the files it starts from.</summary>
    public static void Start(Action save = null)
    {
        if (Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);
        Directory.CreateDirectory(dataPath);
        save?.Invoke();

        GameControl.control = null;
        treeLevelBehavior.treeLevel = treeLevelBehavior.diaryInputs = treeLevelBehavior.growthRequirement = 0;
        LeafFunctionality.spawnALeaf = LeafFunctionality.spawnAFruit = false;
        LeafFunctionality.leafSpawnNumber = LeafFunctionality.fruitSpawnNumber = 0;
        UIManagerScript.showLeafQuote = false;
        playerFunctionality.initPos = new Vector3(0.11f, -1.16f, 0f);
        TouchCameraControl.touchAvailable = true;
        MyActivity.received.Clear();
        Engine.Reset();
        UnityEngine.Random.InitState(1);

        log = new StringWriter();
        Console.SetOut(log);
        ui = GameScene.Build();
        Frames();
    }

    public static void WriteSave(int level, int inputs, int requirement, int leafNumber, string leaves)
    {
        using (BinaryWriter writer = new BinaryWriter(File.Create(infoFile)))
        {
            writer.Write(level);
            writer.Write(inputs);
            writer.Write(requirement);
            writer.Write(leafNumber);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(leafFile));
        File.WriteAllText(leafFile, leaves);
    }

    public static void Frames()
    {
        for (int i = 0; i < 5; i++)
            Engine.Step();
    }

    public static void Tap(Rect r) => Tap(r.x + r.width / 2, r.y + r.height / 2);

    public static void Tap(float x, float y)
    {
        Input.Tap(GameScene.ScreenPoint(x, y));
        Frames();
    }

    /// <summary>A tap on the screen where the world point is shown.</summary>
    public static void Tap(Vector3 world)
    {
        Input.Tap(Camera.main.WorldToScreenPoint(world));
        Frames();
    }

    public static Rect Control(string kind, string text) => GUI.drawn.First(c => c.kind == kind && c.text == text).rect;

    public static string[] Drawn(string kind) => GUI.drawn.Where(c => c.kind == kind).Select(c => c.text).ToArray();

    /// <summary>Opens the diary, types each text into its field (0 glucose, 1 insulin, 2 activity, 3 food), and submits.</summary>
    public static void Enter(params (int field, string text)[] entries)
    {
        ui.DiaryButton();
        Frames();
        foreach (var entry in entries)
        {
            Tap(GUI.drawn.Where(c => c.kind == "TextField").ElementAt(entry.field).rect);
            Input.Type(entry.text);
            Frames();
        }
        Tap(Control("Button", "Submit"));
    }

    public static GameObject[] Tagged(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();

    public static GameObject[] Grown() => Engine.objects.Where(o => o.GetComponent<leafClick>() != null || o.GetComponent<fruitClick>() != null).ToArray();
}
