/*
 * Walks through the game's jobs one test each. Each test loads a real scene or builds a small one
 * in a Scenes.Load callback, then steps time with Wait and checks objects, flags and dialogue text
 * at fixed moments. The timings are the contract: an effect must be present after its wait and
 * absent before it. Waking serves both wake-up scenes, and Talos builds the TAL-OS room that
 * RuleTests also loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, in its order.
public class JobTests : GameTest
{
    [Fact]
    public void SplashScreenOpensClosesAndLoadsTheTitle()
    {
        // The cursor is set visible first, so the later check proves that the splash scene hides
        // it.
        Cursor.visible = true;
        Scenes.Load("Opening");
        Wait(1.2f);
        Assert.False(Cursor.visible);
        Assert.True(Named("Open").activeSelf);
        Assert.False(Named("Cover").activeSelf);
        // By 4.7 seconds the closing object is shown but the scene has not changed yet; by 6.3
        // seconds the title is loaded.
        Wait(3.5f);
        Assert.True(Named("Close").activeSelf);
        Assert.Equal("Opening", Scene);
        Wait(1.6f);
        Assert.Equal("Title screen", Scene);
    }

    [Fact]
    public void TitleScreenExitsOnceAndPlays()
    {
        int quits = 0;
        Action quit = () => quits++;
        // This counts quit requests; the handler is removed before the assertion so it cannot
        // count quits from later tests.
        Application.quitting += quit;
        Scenes.Load("Title screen");
        var title = Find<Titlescreen>();
        title.Exit();
        // A second Exit must not quit again, so exactly one quit is expected.
        title.Exit();
        Wait(0.1f);
        Assert.True(Named("Out").activeSelf);
        Wait(0.8f);
        Application.quitting -= quit;
        Assert.Equal(1, quits);
        title.Play();
        Wait(0.9f);
        Assert.Equal("Room1", Scene);
    }

    [Fact]
    public void CreditsSwapTheirTextsAndGoBackToTheTitle()
    {
        Scenes.Load("Credits");
        // Timeline: opening at 1.5 s, Close at 4.5 s, texts swapped at 5.5 s, Close hidden at 6.5
        // s and shown again at 9.5 s, title loaded at 10.3 s.
        Wait(1.5f);
        Assert.True(Named("Open").activeSelf);
        Assert.False(Named("Cover").activeSelf);
        Wait(3);
        Assert.True(Named("Close").activeSelf);
        Wait(1);
        Assert.False(Named("Text 1").activeSelf);
        Assert.True(Named("Text 2").activeSelf);
        Wait(1);
        Assert.False(Named("Close").activeSelf);
        Wait(3);
        Assert.True(Named("Close").activeSelf);
        Assert.Equal("Credits", Scene);
        Wait(0.8f);
        Assert.Equal("Title screen", Scene);
    }

    [Fact]
    public void MoveActionWalksThePlayerAndTheCameraFollowsSnapped()
    {
        Scenes.Load("Room1");
        var snapped = new GameObject("Snapped");
        // This position is off the grid: each axis rounds to the nearest eighth, 8.48 to 8 and
        // 19.2 to 19, giving (1, 2.375).
        snapped.transform.position = new Vector3(1.06f, 2.4f);
        snapped.AddComponent<PixelSnapScript>();
        Act("Move", new Vector2(1, 0));
        Wait(1);
        Vector3 at = Scenes.Player.transform.position;
        // One second of walking right must cover about five units, with no drift on y.
        Assert.InRange(at.x, 4.5f, 5.01f);
        Assert.Equal(0, at.y);
        var animator = Scenes.Player.GetComponent<Animator>();
        Assert.Equal((1, 0, 1, 1, 0), (animator.GetFloat("horizontal"), animator.GetFloat("vertical"), animator.GetFloat("speed"), animator.GetFloat("lasthorizontal"), animator.GetFloat("lastvertical")));
        // The camera keeps z at -10 and sits at the player's x rounded to an eighth.
        Assert.Equal(new Vector3(Mathf.Round(at.x * 8) / 8, 0, -10), Find<Camera>().transform.position);
        Assert.Equal(new Vector3(1, 2.375f), snapped.transform.position);
    }

    [Fact]
    public void CursorFollowsTheMouseAndClicksNearOrFar()
    {
        Scenes.Load("Room1");
        // With the player at the origin, (163, 93) is three pixels off centre on each axis, and 3
        // / 8 = 0.375 units.
        Input.mousePosition = new Vector3(163, 93);
        Wait(0.1f);
        Assert.Equal(new Vector3(0.375f, 0.375f), Scenes.Pointer.transform.position);
        Wait(2);
        Talk();
        // From the origin the terminal is far away, so a click only describes it; from (4, 0) it
        // is near and the click starts its conversation.
        Click(5, 1);
        Assert.Equal("A terminal blinks in the corner.", Said);
        Talk();
        Teleport(4, 0);
        Click(5, 1);
        Assert.Equal("Hello. I am TAL-OS.", Said);
    }

    [Fact]
    public void CursorIconsFollowWhatTheCursorIsOn()
    {
        Scenes.Load("Room1");
        Wait(0.1f);
        Assert.Equal("Pointer", Icon);
        Point(0, 4);
        Assert.Equal("Open", Icon);
        Point(-5, 1);
        Assert.Equal("Look", Icon);
        Scenes.Player.transform.position = new Vector3(-3, 0);
        Point(-5, 1);
        Assert.Equal("Use", Icon);
        Point(1, 1);
        Assert.Equal("Pointer", Icon);
        // An IconHide object under the pointer turns every icon mask on, and moving off it turns
        // them back off.
        var hide = new GameObject("Hide");
        hide.transform.position = new Vector3(1, -2);
        hide.AddComponent<BoxCollider2D>();
        hide.AddComponent<IconHide>();
        Point(1, -2);
        Assert.All(CursorSprite.masks, mask => Assert.Equal(1, mask.IsEnabled));
        Point(1, 1);
        Assert.All(CursorSprite.masks, mask => Assert.Equal(0, mask.IsEnabled));
        // The static icon and mask lists are emptied on scene load, so they keep no objects from
        // the previous scene.
        Scenes.Load("Credits");
        Assert.Empty(CursorSprite.cursorIcons);
        Assert.Empty(CursorSprite.masks);
    }

    [Fact]
    public void DialogueTypesEachLineAndWaitsForTheArrow()
    {
        Scenes.Load("Room1");
        int ended = 0;
        Find<Room1>().GetComponent<Speech>().LastAction.AddListener(() => ended++);
        // At 1.7 seconds the first line is only partly typed.
        Wait(1.7f);
        Assert.True(DialogueManager.IsInDialogue);
        Assert.True(Named("Dialogue box").activeSelf);
        Assert.Equal("Dr. Campbell", Named("Name text").GetComponent<TMPro.TMP_Text>().text);
        // In xUnit's argument order, the full line must start with the text typed so far, so Typed
        // is a prefix; the next line makes it a strict one.
        Assert.StartsWith(Typed, "You're awake. Good.");
        Assert.NotEqual("You're awake. Good.", Typed);
        Assert.True(Find<DialogueManager>().GetComponent<AudioSource>().oneShots > 0);
        Wait(1);
        Assert.Equal("You're awake. Good.", Typed);
        Assert.True(Scenes.Arrow.activeSelf);
        DialogueManager.Instance.ArrowFunction();
        Wait(1.5f);
        Assert.Equal("Use the computer, please.", Typed);
        DialogueManager.Instance.ArrowFunction();
        Wait(0.2f);
        Assert.False(DialogueManager.IsInDialogue);
        Assert.False(Named("Dialogue box").activeSelf);
        // LastAction fires once, when the last line of the dialogue is closed.
        Assert.Equal(1, ended);
    }

    [Fact]
    public void DoorOpensAndClosesOnceUnlocked()
    {
        Scenes.Load("Room1");
        var door = Find<Door>();
        var blocker = Named("Door").GetComponent<BoxCollider2D>();
        var animator = Named("Door").GetComponent<Animator>();
        var sound = door.GetComponent<AudioSource>();
        Teleport(0, 2);
        // The player is near the door but it is still locked, so the click starts no animation and
        // the collider keeps blocking.
        Click(0, 4);
        Wait(0.6f);
        Assert.Null(animator.state);
        Assert.True(blocker.enabled);
        door.Canclick = true;
        // The mouse still rests on the door from Click, so Interact alone clicks it.
        Act("Interact");
        Wait(0.1f);
        Assert.Equal(("door open", "Door open", 0.9f, true), (animator.state, sound.clip.name, sound.pitch, sound.isPlaying));
        // A press while the door is opening changes nothing: the sound runs past 0.5 s instead of
        // restarting, and the state stays open.
        Act("Interact");
        Wait(0.5f);
        Assert.True(sound.time > 0.5f);
        Assert.False(blocker.enabled);
        Assert.Equal("door open", animator.state);
        // Once the door is open, the next press closes it: a different clip at pitch 1, and the
        // collider blocks again.
        Act("Interact");
        Wait(0.6f);
        Assert.Equal(("DoorClose", "Door close", 1f), (animator.state, sound.clip.name, sound.pitch));
        Assert.True(blocker.enabled);
    }

    [Fact]
    public void PauseStopsTheGameAndLeaveGoesToTheTitle()
    {
        Scenes.Load("Room1");
        Wait(0.1f);
        // The first press shows the menu and dither, hides the pause button, stops time and halts
        // the player.
        Act("Pause");
        Wait(0.1f);
        Assert.Equal((true, true, false), (Scenes.PauseMenu.activeSelf, Named("Dither").activeSelf, Named("Pause button").activeSelf));
        Assert.Equal((0, 1), (Time.timeScale, PlayerMovement.HaltPlayer));
        Assert.All(CursorSprite.masks, mask => Assert.Equal(1, mask.IsEnabled));
        Act("Pause");
        Wait(0.1f);
        Assert.Equal((false, false, true), (Scenes.PauseMenu.activeSelf, Named("Dither").activeSelf, Named("Pause button").activeSelf));
        Assert.Equal((1, 0), (Time.timeScale, PlayerMovement.HaltPlayer));
        Assert.All(CursorSprite.masks, mask => Assert.Equal(0, mask.IsEnabled));
        // The game is paused again so that leaving starts from the paused state; leaving must then
        // undo the time scale, the halt and the paused flag.
        Act("Pause");
        Wait(0.1f);
        Find<PauseGame>().leaveGame();
        Wait(0.1f);
        Assert.True(Scenes.Out.activeSelf);
        Wait(0.8f);
        Assert.Equal("Title screen", Scene);
        Assert.Equal((1, 0, false), (Time.timeScale, PlayerMovement.HaltPlayer, PauseGame.GamePaused));
    }

    [Fact]
    public void CodeGameStartsClearsItsBlocksAndFinishes()
    {
        Scenes.Load("Room1");
        Wait(0.1f);
        // The first click, from far away, only describes the computer; the game starts on the
        // second, near click.
        Click(-5, 1);
        Assert.Equal("An old computer hums in the corner.", Said);
        Wait(2);
        Talk();
        Teleport(-3, 0);
        Click(-5, 1);
        var music = Named("Computer").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal(1, PlayerMovement.HaltPlayer);
        Wait(0.1f);
        Assert.All(CursorSprite.masks, mask => Assert.Equal(1, mask.IsEnabled));
        Assert.True(Named("Transition out").activeSelf);
        // 0.9 s after the start, the game screen is up and the transition has switched from out to
        // in.
        Wait(0.9f);
        Assert.Equal((true, true, false, true), (Named("Game screen").activeSelf, Named("Transition in").activeSelf, Named("Transition out").activeSelf, StartCodeGame.GameStarted));
        Talk();
        string[] said = { "Block 1 cleared.", "One corrupt block remains." };
        for (int i = 1; i <= 3; i++)
        {
            // The blocks sit at x = -2, 0 and 2 on y = -3; each click disables that block's
            // collider, starts its animation and raises CodeScore by one.
            Click(2 * i - 4, -3);
            Wait(0.2f);
            Assert.False(Named("Corrupt " + i).GetComponent<BoxCollider2D>().enabled);
            Assert.True(Named("Corrupt animation " + i).GetComponent<Animator>().enabled);
            Assert.Equal(i, CorruptClick.CodeScore);
            Wait(1.5f);
            // The first two clears each get a line; the third gets none and leads to the finish.
            if (i < 3)
            {
                Assert.Equal(said[i - 1], Said);
                Talk();
            }
        }
        Assert.True(Named("Game screen").GetComponent<AudioSource>().isPlaying);
        Wait(2);
        Assert.Equal((true, false, 1, false), (CodeGameManager.FinishedGame, StartCodeGame.GameStarted, CodeGameManager.finishedgames, Named("Game screen").activeSelf));
        Assert.Equal(0, PlayerMovement.HaltPlayer);
        // Once the game finishes, the room music has faded below 0.01.
        Assert.True(music.volume < 0.01f);
        Assert.All(CursorSprite.masks, mask => Assert.Equal(0, mask.IsEnabled));
        // Just before 19 seconds the music jumps back to about 5, so it loops over that span.
        music.time = 18.99f;
        Wait(0.1f);
        Assert.InRange(music.time, 5, 5.2f);
    }

    /// <summary>
    /// Builds a minimal Cryo scene around the wake-up script T and checks its timeline; soundAt is
    /// when T's sound starts, in seconds.
    /// </summary>
    void Waking<T>(float soundAt) where T : MonoBehaviour
    {
        Door door = null;
        Animator fadeIn = null;
        AudioSource sound = null;
        Scenes.Load("Cryo", () =>
        {
            Scenes.Rig();
            door = Scenes.Add<Door>(Scenes.Collider("Door handle", 0, 4, 1, Scenes.Make("Door", 0, 4)));
            fadeIn = Scenes.Make("In").AddComponent<Animator>();
            fadeIn.enabled = false;
            GameObject scene = Scenes.Make("Scene");
            sound = scene.AddComponent<AudioSource>();
            Scenes.Add<T>(scene, ("In", fadeIn), ("dialogue", Scenes.Say(scene, "C: Wake up.")), ("door", door));
        });
        Wait(0.1f);
        Assert.Equal((1, false), (PlayerMovement.HaltPlayer, sound.isPlaying));
        // The sound stays silent until 0.1 s before soundAt and is playing 0.2 s after it.
        Wait(soundAt - 0.2f);
        Assert.False(sound.isPlaying);
        Wait(0.3f);
        Assert.True(sound.isPlaying);
        Wait(4.5f);
        // The fade-in animator is on by soundAt + 4.7 s and the player is freed by soundAt + 6.2
        // s, when the dialogue is running; the door unlocks only once that dialogue ends.
        Assert.True(fadeIn.enabled);
        Wait(1.5f);
        Assert.Equal((0, true, false), (PlayerMovement.HaltPlayer, DialogueManager.IsInDialogue, door.Canclick));
        Talk();
        Assert.True(door.Canclick);
    }

    [Fact]
    public void OpeningsceneWakesThePlayerThenUnlocksTheDoor() => Waking<Openingscene>(2);

    [Fact]
    public void CryoAgainWakesThePlayerThenUnlocksTheDoor() => Waking<CryoAgain>(3.5f);

    [Fact]
    public void Room1PlaysFromTheSplashScreenThroughTheExample()
    {
        TextWriter console = Console.Out;
        var screens = new StringWriter();
        Console.SetOut(screens);
        // The input takes one command per line: waits in seconds, moves, mouse positions in screen
        // pixels, clicks and next.
        Console.SetIn(new StringReader(string.Join('\n',
            "wait 7", "play", "wait 4.5", "next", "wait 1.5", "next", "move -1 0", "wait 0.6", "move 0 0", "mouse 144 98", "wait 0.1", "click",
            "wait 5", "next", "wait 0.5", "mouse 168 66", "wait 0.1", "click", "wait 2.5", "next", "wait 0.5", "mouse 184 66", "wait 0.1", "click", "wait 3", "next",
            "wait 0.5", "mouse 200 66", "wait 0.1", "click", "wait 6", "next", "wait 1", "move 1 0", "wait 0.6", "move 0 1", "wait 0.4", "move 0 0",
            "mouse 160 106", "wait 0.1", "click", "wait 1", "move 0 1", "wait 1.4", "move 0 0")));
        try
        {
            Program.Main();
        }
        finally
        {
            // The console is restored even if Main throws, so later output reaches the real
            // console.
            Console.SetOut(console);
        }
        string played = screens.ToString();
        int at = 0;
        // Each search starts from the previous match, so the steps only pass in this order.
        foreach (string step in new[] { "[Title screen]", "[Room1]", "Game screen, Corrupt 1", "Block 1 cleared.", "One corrupt block remains.", "Well done. The door is open.", "cursor Open", "on: Out" })
        {
            at = played.IndexOf(step, at);
            Assert.True(at >= 0, step);
        }
        Assert.Equal("door open", Named("Door").GetComponent<Animator>().state);
        Wait(1);
        Assert.Equal("Credits", Scene);
        Wait(11);
        Assert.Equal("Title screen", Scene);
    }

    [Fact]
    public void Room2LetsThePlayerOutAfterItsSecondGame()
    {
        Door door = null;
        GameObject block = null;
        // The Room2 scene has three lines, a door and a block; the flags that the code game would
        // set are set by hand.
        Scenes.Load("Room2", () =>
        {
            Scenes.Rig();
            door = Scenes.Add<Door>(Scenes.Collider("Door handle", 0, 4, 1, Scenes.Make("Door", 0, 4)));
            block = Scenes.Make("Block");
            GameObject room = Scenes.Make("Room2");
            Scenes.Add<Room2>(room, ("dialogue", Scenes.Say(room, "C: First.")), ("dialogue1", Scenes.Say(room, "C: Second.")), ("dialogue2", Scenes.Say(room, "C: Third.")), ("door", door), ("block", block));
        });
        Wait(1.6f);
        Assert.Equal("First.", Said);
        Talk();
        // Starting a game brings the second line and clears GameStarted.
        StartCodeGame.GameStarted = true;
        Wait(2.1f);
        Assert.Equal(("Second.", false), (Said, StartCodeGame.GameStarted));
        Talk();
        StartCodeGame.GameStarted = true;
        // One finished game is not enough; the third line comes only after FinishedGame is set a
        // second time.
        CodeGameManager.FinishedGame = true;
        Wait(1.6f);
        Assert.NotEqual("Third.", Said);
        CodeGameManager.FinishedGame = true;
        Wait(1.6f);
        Assert.Equal("Third.", Said);
        Talk();
        // After the last line the door accepts clicks and the block is hidden.
        Assert.True(door.Canclick);
        Assert.False(block.activeSelf);
    }

    [Fact]
    public void HallwayTalksThenLoopsThePlayer()
    {
        GameObject loop = null, boxes = null, boxes1 = null, back = null;
        Scenes.Load("Hallway", () =>
        {
            Scenes.Rig();
            loop = Scenes.Make("Loop");
            GameObject hallway = Scenes.Collider("Hallway1", 0, 10, 1);
            Scenes.Add<Hallway1>(hallway, ("loop", loop), ("dialogue", Scenes.Say(hallway, "C: Walk on.")), ("dialogue2", Scenes.Say(hallway, "T: Again?")));
            boxes = Scenes.Make("Boxes");
            boxes1 = Scenes.Make("Boxes 1");
            back = Scenes.Make("Back", active: false);
            // Entering the Hallwaymove trigger at x = 20 moves the player by -10, to x = 10.
            Scenes.Add<Hallwaymove>(Scenes.Collider("Hallwaymove", 20, 0, 1), ("Player", Scenes.Player.transform), ("boxes", boxes), ("boxes1", boxes1), ("move", -10f), ("back", back));
        });
        // The first line starts by 7.1 seconds with the loop object shown; ending the talk hides
        // it.
        Wait(7.1f);
        Assert.Equal("Walk on.", Said);
        Assert.True(loop.activeSelf);
        Talk();
        Assert.False(loop.activeSelf);
        Teleport(0, 10);
        Assert.Equal("Again?", Said);
        int[] shown = new int[2];
        // Over twenty passes, each box set must be shown on some passes but not all, so which one
        // shows varies.
        for (int i = 0; i < 20; i++)
        {
            Teleport(20, 0);
            Assert.Equal(10, Scenes.Player.transform.position.x);
            shown[0] += boxes.activeSelf ? 1 : 0;
            shown[1] += boxes1.activeSelf ? 1 : 0;
        }
        Assert.All(shown, count => Assert.InRange(count, 1, 19));
        Assert.True(back.activeSelf);
    }

    [Fact]
    public void WalkingIntoTheExitLoadsItsScene()
    {
        Scenes.Load("Room1");
        // The exit at (0, 8) halts the player and shows Out at once; 0.8 s later Credits is loaded
        // and the halt is released.
        Teleport(0, 8);
        Assert.Equal((1, true), (PlayerMovement.HaltPlayer, Scenes.Out.activeSelf));
        Wait(0.8f);
        Assert.Equal(("Credits", 0), (Scene, PlayerMovement.HaltPlayer));
    }

    /// <summary>
    /// Builds a TAL-OS room with two locked computers and six speeches. The first line of the last
    /// speech offers "No.", which calls LastChoice, and "Yes.", which has no action.
    /// </summary>
    internal static void Talos()
    {
        Scenes.Load("TAL-OS", () =>
        {
            Scenes.Rig();
            var computers = new[] { Scenes.Collider("Computer 1", -4, 0, 1), Scenes.Collider("Computer 2", 4, 0, 1) };
            GameObject room = Scenes.Collider("TAL-OS", 0, 2, 1);
            Speech last = Scenes.Say(Scenes.Make("Last"), "T: Shall I wake the others?");
            var talos = Scenes.Add<TalosRoom>(room, ("Scene", "Hallway"), ("dialogue", Scenes.Say(room, "T: Hello.")), ("dialogue1", Scenes.Say(room, "T: First game.")), ("dialogue2", Scenes.Say(room, "T: Third game.")), ("dialogue3", last),
                ("waitdialogue", Scenes.Say(room, "T: Not yet.")), ("Out", Scenes.Out), ("Computers", Array.ConvertAll(computers, c => c.GetComponent<BoxCollider2D>())), ("Underout", Scenes.Make("Underout", active: false)), ("black", Scenes.Say(room, "...")));
            last.conversation[0].choices = new[] { Scenes.Choice("No.", null, Scenes.Event(talos.LastChoice)), Scenes.Choice("Yes.", null) };
            foreach (GameObject computer in computers)
                computer.GetComponent<BoxCollider2D>().enabled = false;
        });
    }

    [Fact]
    public void TalosRoomTellsItsStoryAndLoadsTheLastScene()
    {
        Talos();
        // This is a stale count, which the first click on the room resets to 0.
        CodeGameManager.finishedgames = 5;
        Click(0, 2);
        Assert.Equal(0, CodeGameManager.finishedgames);
        Assert.Equal("Hello.", Said);
        Talk();
        // After the greeting the first computer becomes clickable.
        Assert.True(Named("Computer 1").GetComponent<BoxCollider2D>().enabled);
        Click(0, 2);
        Assert.Equal("Not yet.", Said);
        Talk();
        StartCodeGame.GameStarted = true;
        // A game that has been under way for 8.1 seconds brings the first-game line.
        Wait(8.1f);
        Assert.Equal("First game.", Said);
        Talk();
        CodeGameManager.FinishedGame = true;
        // Finishing with two games done clears GameStarted, and the next start brings the
        // third-game line.
        CodeGameManager.finishedgames = 2;
        Wait(0.1f);
        Assert.False(StartCodeGame.GameStarted);
        StartCodeGame.GameStarted = true;
        Wait(2.1f);
        Assert.Equal("Third game.", Said);
        Talk();
        CodeGameManager.finishedgames = 3;
        Click(0, 2);
        Assert.Equal("Shall I wake the others?", Said);
        Wait(3);
        // "Yes." is the second choice; it halts the player and leads through Out to the Hallway
        // scene named in the room's Scene field.
        DialogueManager.Instance.ButtonTwo();
        Wait(1.6f);
        Assert.Equal(1, PlayerMovement.HaltPlayer);
        Wait(0.8f);
        Assert.True(Scenes.Out.activeSelf);
        Wait(0.1f);
        Assert.Equal(("Hallway", 0), (Scene, PlayerMovement.HaltPlayer));
    }

    [Fact]
    public void ScrollPutsTheViewAtThreeTimesTheSlider()
    {
        var view = (RectTransform)new GameObject("View", typeof(RectTransform)).transform;
        view.anchoredPosition = new Vector2(2, 0);
        var slider = new GameObject("Slider").AddComponent<Slider>();
        slider.value = 4;
        Scenes.Add<Scroll>(new GameObject("Scroll"), ("view", view), ("scroll", slider)).OnChanged();
        // The view's y becomes three times the slider value, 4 × 3 = 12, and its x stays at 2.
        Assert.Equal((2, 12), (view.anchoredPosition.x, view.anchoredPosition.y));
    }

    [Fact]
    public void DeactivateHidesItsObject()
    {
        var flash = new GameObject("Flash");
        flash.AddComponent<DeactivateObject>().Deactivate();
        Assert.False(flash.activeSelf);
    }
}
