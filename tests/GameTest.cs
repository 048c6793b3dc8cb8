/*
 * Base class for the engine tests: the constructor loads an empty scene and resets the game's
 * static flags, and static helpers drive the shared engine. Point turns a world point into a mouse
 * position, Click adds an Interact on top of it, and Talk reads a dialogue to its end. Named and
 * Find throw through First when nothing matches.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine is one static world.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    // Each test starts from an empty scene and the scripts' statics as a fresh game has them.
    protected GameTest()
    {
        Scenes.Load("Empty");
        Time.timeScale = 1;
        PauseGame.GamePaused = false;
        PlayerMovement.HaltPlayer = 0;
        DialogueManager.IsInDialogue = false;
        CorruptClick.CodeScore = 0;
        CodeGameManager.finishedgames = 0;
        CodeGameManager.FinishedGame = false;
        StartCodeGame.GameStarted = false;
        // These are static properties, so SetValue takes a null target.
        typeof(InputManager).GetProperty("PlayerMoveX").SetValue(null, 0f);
        typeof(InputManager).GetProperty("PlayerMoveY").SetValue(null, 0f);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static void Wait(float seconds) => Engine.Run(seconds);

    protected static GameObject Named(string name) => Engine.Objects.First(g => g.name == name);

    protected static T Find<T>() where T : Component => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    protected static string Said => Named("Dialogue text").GetComponent<TMP_Text>().text;

    /// <summary>
    /// maxVisibleCharacters can exceed the text length, so Min keeps Substring in range.
    /// </summary>
    protected static string Typed => Said.Substring(0, System.Math.Min(Said.Length, Named("Dialogue text").GetComponent<TMP_Text>().maxVisibleCharacters));

    protected static string Icon => Scenes.Pointer.GetComponent<SpriteRenderer>().sprite.name;

    protected static void Act(string action, object value) => Scenes.Action(action).Trigger(value);

    protected static void Act(string action) => Act(action, 1f);

    protected static void Teleport(float x, float y)
    {
        Scenes.Player.transform.position = new Vector3(x, y);
        Wait(0.1f);
    }

    // The mouse on a world point, as the camera that follows the player sees it.
    protected static void Point(float x, float y)
    {
        Vector3 eye = Scenes.Player.transform.position;
        // The mapping is eight pixels per unit around (160, 90), with the camera at the player's
        // position rounded to an eighth; for example, player (4, 0) and point (5, 1) give mouse
        // (168, 98).
        Input.mousePosition = new Vector3((x - Mathf.Round(eye.x * 8) / 8) * 8 + 160, (y - Mathf.Round(eye.y * 8) / 8) * 8 + 90);
        Wait(0.1f);
    }

    protected static void Click(float x, float y)
    {
        Point(x, y);
        Act("Interact");
    }

    // Reads on with the arrow until the dialogue ends.
    protected static void Talk()
    {
        // At most 40 half-second steps are taken, so a dialogue that never ends cannot hang the
        // test.
        for (int i = 0; i < 40 && DialogueManager.IsInDialogue; i++)
        {
            Wait(0.5f);
            if (Scenes.Arrow.activeInHierarchy)
                DialogueManager.Instance.ArrowFunction();
        }
        Wait(0.1f);
    }
}
