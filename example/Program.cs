// Plays the game from the splash screen, reading the player's input a command a line from standard input
// and printing a short text screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Holds each object's active state as of the last Screen call, so the next Screen can report
    /// which objects switched on or off in between.
    /// </summary>
    static readonly Dictionary<GameObject, bool> seen = new Dictionary<GameObject, bool>();

    public static void Main()
    {
        bool quit = false;
        // The handler only sets the flag, so the loop finishes printing the current command's
        // result and then stops before it reads another line.
        Application.quitting += () => quit = true;
        Scenes.Load("Opening");
        Console.WriteLine(Screen());
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            string answer;
            try
            {
                // Dropping empty entries means repeated spaces make no empty words. A blank line
                // gives an empty array, so FirstOrDefault yields null and the command falls to the
                // unknown-command message.
                answer = Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // float.Parse throws FormatException for a word that isn't a number, and indexing
                // past the words throws IndexOutOfRangeException. For example, "wait" alone fails
                // reading words[1] and ends here.
                answer = "Can't read: " + line;
            }
            // A null answer means the command ran, so a fresh screen is printed. A message is
            // printed instead of the screen, which leaves seen untouched until the next screen.
            Console.WriteLine(answer ?? Screen());
        }
        if (quit)
            Console.WriteLine("The game quit.");
    }

    /// <summary>
    /// Returns the first active object carrying a T component, or null when none does.
    /// </summary>
    static T Find<T>() where T : Component => Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    static bool Shown(GameObject shown) => shown != null && shown.activeInHierarchy;

    static string Command(string[] words)
    {
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        bool room = Scenes.Actions != null;
        switch (words.FirstOrDefault())
        {
            case "wait":
                Engine.Run(Number(1));
                return null;
            case "mouse":
                Input.mousePosition = new Vector3(Number(1), Number(2));
                return null;
            case "move" when room:
                // An exact 0 0 passes null, which cancels the action instead of performing it. For
                // example, "move 1 0" performs with (1, 0) and "move 0 0" cancels.
                Scenes.Action("Move").Trigger(Number(1) == 0 && Number(2) == 0 ? null : new Vector2(Number(1), Number(2)));
                return null;
            case "click" when room:
                Scenes.Action("Interact").Trigger(1f);
                return null;
            case "pause" when room:
                Scenes.Action("Pause").Trigger(1f);
                return null;
            // Reached only when room is false, since the guarded cases above catch these words
            // when the scene has actions.
            case "move" or "click" or "pause":
                return "There is no player in this scene.";
            case "next":
                if (!Shown(Scenes.Arrow))
                    return "The arrow is not shown.";
                DialogueManager.Instance.ArrowFunction();
                return null;
            // Arguments other than "1" or "2" skip this case and get the unknown-command message.
            // A missing argument throws and is reported as unreadable.
            case "choose" when words[1] == "1" || words[1] == "2":
                if (!Shown(Scenes.Choices))
                    return "No choices are shown.";
                if (words[1] == "1")
                    DialogueManager.Instance.ButtonOne();
                else
                    DialogueManager.Instance.ButtonTwo();
                return null;
            case "play" or "exit":
                Titlescreen title = Find<Titlescreen>();
                if (title == null)
                    return "The title screen is not shown.";
                // Both words share one case, so the first word decides which title action runs.
                if (words[0] == "play")
                    title.Play();
                else
                    title.Exit();
                return null;
            case "leave":
                if (!Shown(Scenes.PauseMenu))
                    return "The pause menu is not shown.";
                Find<PauseGame>().leaveGame();
                return null;
            default:
                return "Unknown command: " + string.Join(' ', words);
        }
    }

    // The scene, the player and the cursor's icon, each text as far as it is typed, and what came on or went off.
    public static string Screen()
    {
        var screen = new StringBuilder($"[{SceneManager.GetActiveScene().name}]");
        if (Scenes.Player != null)
            screen.Append($" player {(Vector2)Scenes.Player.transform.position}, cursor {Scenes.Pointer.GetComponent<SpriteRenderer>().sprite?.name}");
        // Each text is cut to the characters it has typed so far. For example, "Hello" with
        // maxVisibleCharacters 3 shows "Hel". Math.Min keeps Substring in range when the limit
        // exceeds the length, as the default 99999 does.
        foreach (TMP_Text text in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<TMP_Text>()).Where(t => t != null && t.text != ""))
            screen.Append($"\n  {text.gameObject.name}: {text.text.Substring(0, Math.Min(text.maxVisibleCharacters, text.text.Length))}");
        // Only objects already in seen can count as changed, so objects created since the last
        // screen are never listed. The lookup returns an empty sequence for a missing key.
        ILookup<bool, string> changed = Engine.Objects.Where(g => seen.TryGetValue(g, out bool was) && was != g.activeInHierarchy).ToLookup(g => g.activeInHierarchy, g => g.name);
        if (changed[true].Any())
            screen.Append("\n  on: " + string.Join(", ", changed[true]));
        if (changed[false].Any())
            screen.Append("\n  off: " + string.Join(", ", changed[false]));
        // Rebuilding from scratch drops destroyed objects, so they are never reported as off.
        seen.Clear();
        foreach (GameObject gameObject in Engine.Objects)
            seen[gameObject] = gameObject.activeInHierarchy;
        return screen.ToString();
    }
}
