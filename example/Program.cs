/*
 * Builds the game scene with its save folder under the working directory, runs the first frames,
 * then reads standard input one command per line until input ends or a script calls
 * Application.Quit. Each recognised command queues a tap, drag or text for Input, or presses a
 * menu button on the scene's UIManagerScript, and then runs a batch of engine frames. The screen
 * command only prints what the last frame drew, and any other line is reported as unknown.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity does for the game: loads the scene, runs its frames, and turns
/// the player's typed commands, one a line, into taps, drags, keys and the menu buttons.
/// </summary>
public static class Program
{
    /// <summary>
    /// The first frame takes the queued input and the rest are idle; a drag queues two input
    /// frames, so it uses two of the five.
    /// </summary>
    const int FramesPerCommand = 5;

    static UIManagerScript ui;

    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistentData");
        Directory.CreateDirectory(Application.persistentDataPath);
        ui = GameScene.Build();
        RunFrames();

        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Command(line.Trim()))
            {
                Console.WriteLine("Unknown command: " + line);
            }
        }
    }

    static bool Command(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] at = new float[word.Length];
        for (int i = 1; i < word.Length; i++)
        {
            // A word that is not a number leaves 0, and the invariant culture reads a dot as the
            // decimal point, so tap 540 960.5 gives at = [0, 540, 960.5].
            float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out at[i]);
        }

        switch (word.Length > 0 ? word[0] : "")
        {
            case "tap" when word.Length == 3:
                Input.Tap(GameScene.ScreenPoint(at[1], at[2]));
                break;
            case "drag" when word.Length == 5:
                Input.Drag(GameScene.ScreenPoint(at[1], at[2]), GameScene.ScreenPoint(at[3], at[4]));
                break;
            case "type" when word.Length > 1:
                // Everything after the five characters of type and its space is typed into the
                // focused field, with inner spaces kept.
                Input.Type(line.Substring(5));
                break;
            case "button" when line == "button Diary":
                ui.DiaryButton();
                break;
            case "button" when line == "button Multiplayer":
                ui.MultiplayerButton();
                break;
            case "button" when line == "button Unlockables":
                ui.UnlockableButton();
                break;
            case "screen" when word.Length == 1:
                PrintScreen();
                // Returns before RunFrames, so printing never advances the game.
                return true;
            default:
                return false;
        }
        RunFrames();
        return true;
    }

    // The command's frame, then idle frames, as the player keeps running between taps.
    static void RunFrames()
    {
        for (int i = 0; i < FramesPerCommand && !Application.quitRequested; i++)
        {
            Engine.Step();
        }
    }

    static void PrintScreen()
    {
        foreach (var control in GUI.drawn)
        {
            Rect r = control.rect;
            Console.WriteLine(FormattableString.Invariant($"{control.kind} \"{control.text}\" {r.x} {r.y} {r.width} {r.height}"));
        }
        foreach (GameObject shown in Engine.objects)
        {
            // The y is flipped back to top-left pixels, so the printed point can be fed straight
            // to a tap command.
            Vector3 screen = Camera.main.WorldToScreenPoint(shown.transform.position);
            SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
            Console.WriteLine(FormattableString.Invariant($"{shown.name} [{shown.tag}] world {shown.transform.position} screen ({screen.x:F0}, {Screen.height - screen.y:F0}) sprite {renderer?.sprite?.name ?? "-"}"));
        }
    }
}
