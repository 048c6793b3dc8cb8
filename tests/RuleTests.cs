/*
 * Checks the rules that the jobs rest on: movement axis priority and halting, the cursor's offset
 * when it follows the player, clicks that must be ignored, narrator lines, paused typing, choice
 * branches, speech events, blocks cleared during a dialogue and the TAL-OS last choice. Each test
 * sets the one flag or object a rule reads and checks what the game does with it.
 */
using TMPro;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest
{
    static TMP_Text Text(string name) => Named(name).GetComponent<TMP_Text>();

    [Fact]
    public void FirstAxisPressedWinsAndAHaltedPlayerStays()
    {
        Scenes.Load("Room1");
        Act("Move", new Vector2(1, 0));
        Wait(0.2f);
        // Adding y while x is held keeps the player moving on x; y moves only once x is released.
        Act("Move", new Vector2(1, 1));
        Wait(0.4f);
        Vector3 at = Scenes.Player.transform.position;
        Assert.Equal(0, at.y);
        Assert.True(at.x > 2);
        Act("Move", new Vector2(0, 1));
        Wait(0.2f);
        Assert.True(Scenes.Player.transform.position.y > 0);
        // A halted player stays in place and its animator speed drops to 0.
        PlayerMovement.HaltPlayer = 1;
        at = Scenes.Player.transform.position;
        Wait(0.4f);
        Assert.Equal(at, Scenes.Player.transform.position);
        Assert.Equal(0, Scenes.Player.GetComponent<Animator>().GetFloat("speed"));
    }

    [Fact]
    public void CursorThatFollowsThePlayerAddsTheirPosition()
    {
        Scenes.Load("Talk", () =>
        {
            Scenes.Rig();
            Scenes.Add<CursorMove>(Scenes.Make("Follower"), ("Player", Scenes.Player.transform), ("mousecam", Find<Camera>()), ("FollowPlayer", true));
        });
        // With the player at (2, 1) and the cursor on (3, 1), the follower adds the player's
        // position, giving (5, 2).
        Teleport(2, 1);
        Point(3, 1);
        Assert.Equal(new Vector3(5, 2), Named("Follower").transform.position);
    }

    [Fact]
    public void ClicksDoNothingWhilePausedOnADisabledIconOrDuringADialogue()
    {
        Scenes.Load("Room1");
        Wait(2);
        Talk();
        Teleport(4, 0);
        // Each of three conditions must make a click on the terminal do nothing: the paused flag,
        // an icon switched off with IsEnabled = 1, and a running dialogue.
        PauseGame.GamePaused = true;
        Click(5, 1);
        Assert.False(DialogueManager.IsInDialogue);
        PauseGame.GamePaused = false;
        var icon = Named("Terminal").GetComponent<CursorSprite>();
        icon.IsEnabled = 1;
        Act("Interact");
        Assert.False(DialogueManager.IsInDialogue);
        icon.IsEnabled = 0;
        // The running dialogue keeps its own line; the click starts no terminal talk.
        Find<DialogueEffects>().StartNewDialogue(Named("Last one").GetComponent<Speech>());
        Act("Interact");
        Assert.Equal("One corrupt block remains.", Said);
    }

    [Fact]
    public void NarratorLinesHaveNoNameAndTypingWaitsWhilePaused()
    {
        Scenes.Load("Talk", () => Scenes.Rig());
        Wait(0.1f);
        // "C:" marks a speaker; the second line has no prefix and is shown with no name.
        Find<DialogueEffects>().StartNewDialogue(Scenes.Say(new GameObject("Speech"), "C: Hi.", "Nobody speaks here."));
        Wait(0.5f);
        Assert.True(Named("Name box").activeSelf);
        DialogueManager.Instance.ArrowFunction();
        Wait(0.2f);
        Assert.Equal(("", false), (Text("Name text").text, Named("Name box").activeSelf));
        // While the game is paused, the visible text must not grow.
        PauseGame.GamePaused = true;
        string typed = Typed;
        Wait(0.5f);
        Assert.Equal(typed, Typed);
        PauseGame.GamePaused = false;
        Wait(1);
        Assert.Equal("Nobody speaks here.", Typed);
    }

    [Fact]
    public void ChoicesBranchIntoTheirSpeechOrRunTheirActionAndEndOnce()
    {
        Scenes.Load("Room1");
        Wait(2);
        Talk();
        Teleport(4, 0);
        int ended = 0;
        Named("Terminal").GetComponent<Speech>().LastAction.AddListener(() => ended++);
        Click(5, 1);
        // After the first line the choices appear, and the player stays halted until one is
        // picked.
        Wait(1.5f);
        DialogueManager.Instance.ArrowFunction();
        Wait(3);
        Assert.Equal((true, 1), (Scenes.Choices.activeSelf, PlayerMovement.HaltPlayer));
        Assert.Equal(("Where are we?", "Speak slower."), (Text("Choice text 1").text, Text("Choice text 2").text));
        // The first choice branches into its own speech, and the end of that speech does not fire
        // the terminal's LastAction.
        DialogueManager.Instance.ButtonOne();
        Wait(0.1f);
        Assert.Equal((false, 0), (Scenes.Choices.activeSelf, PlayerMovement.HaltPlayer));
        Assert.Equal("Aboard the ship. You slept for a long time.", Said);
        Talk();
        Assert.Equal(0, ended);
        Click(5, 1);
        Wait(1.5f);
        DialogueManager.Instance.ArrowFunction();
        Wait(3);
        // The second choice ends the dialogue, fires LastAction once and sets the typing speed to
        // 0.05.
        DialogueManager.Instance.ButtonTwo();
        Wait(0.2f);
        Assert.False(DialogueManager.IsInDialogue);
        Assert.Equal((1, 0.05f), (ended, DialogueManager.Instance.dialoguespeed));
    }

    [Fact]
    public void SpeechEventsChangeTheFontAndSkipTheArrow()
    {
        Scenes.Load("Talk", () => Scenes.Rig());
        Wait(0.1f);
        var effects = Find<DialogueEffects>();
        Speech speech = Scenes.Say(new GameObject("Speech"), "T: Corrupt.", "T: Normal.");
        // The first line switches to the corrupt font and moves on by itself; the second restores
        // the normal font, all without the arrow.
        speech.conversation[0].Method.AddListener(effects.CorruptText);
        speech.conversation[0].Method.AddListener(effects.AutoSkipLine);
        speech.conversation[1].Method.AddListener(effects.NormalText);
        effects.StartNewDialogue(speech);
        Wait(0.2f);
        Assert.Equal("Corrupt", DialogueManager.Instance.Dialoguetext.font.name);
        Wait(0.6f);
        Assert.Equal(("Normal.", "Normal"), (Said, DialogueManager.Instance.Dialoguetext.font.name));
    }

    [Fact]
    public void BlocksClearedDuringADialogueStayQuietAndCompletedWaitsForIt()
    {
        Scenes.Load("Room1");
        Wait(2);
        Talk();
        Teleport(-3, 0);
        Click(-5, 1);
        Wait(3.2f);
        Assert.Equal("Clear the corrupt blocks.", Said);
        // Two blocks are cleared while a line is still showing: the score rises but neither block
        // gets a line of its own.
        Click(-2, -3);
        Click(0, -3);
        Wait(2);
        Assert.Equal((2, "Clear the corrupt blocks."), (CorruptClick.CodeScore, Said));
        Talk();
        Wait(2);
        Assert.False(DialogueManager.IsInDialogue);
        // The last block, cleared after the dialogue, finishes the game within 4 seconds.
        Click(2, -3);
        Wait(4);
        Assert.True(CodeGameManager.FinishedGame);
    }

    [Fact]
    public void TalosLastChoiceEndsInTheCredits()
    {
        JobTests.Talos();
        Wait(0.1f);
        CodeGameManager.finishedgames = 3;
        Click(0, 2);
        Wait(3);
        // "No." runs LastChoice, which shows Underout; the black speech follows and, once read,
        // gives way to the credits.
        DialogueManager.Instance.ButtonOne();
        Wait(0.2f);
        Assert.True(Named("Underout").activeSelf);
        Wait(3.1f);
        Assert.Equal("...", Said);
        Talk();
        Wait(1);
        Assert.Equal("Credits", Scene);
    }
}
