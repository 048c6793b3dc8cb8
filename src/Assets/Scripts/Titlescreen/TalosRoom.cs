/*
 * Clickable object that advances a story by the value of story. Value 1 plays the opening
 * dialogue, enables the computers and then follows the game progress. Value 0 repeats a waiting
 * line. Value 2, chosen once three games are finished, plays the final dialogue and leaves the
 * scene. That exit is skipped if LastChoice has cleared Lock; LastChoice instead shows Underout,
 * plays the black dialogue and loads "Credits". Progress is read from the statics of StartCodeGame
 * and CodeGameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TalosRoom : CursorEvent
{
    [SerializeField] string Scene;

    [SerializeField] Speech dialogue;
    [SerializeField] Speech dialogue1;
    [SerializeField] Speech dialogue2;
    [SerializeField] Speech dialogue3;

    [SerializeField] Speech waitdialogue;

    /// <summary>
    /// Starts at 1, becomes 0 after the opening dialogue, and is forced to 2 once three games are
    /// finished.
    /// </summary>
    int story = 1;

    [SerializeField] GameObject Out;

    [SerializeField] BoxCollider2D[] Computers;

    /// <summary>
    /// Stays true unless LastChoice is called; LastScene reads it to decide whether to load Scene.
    /// </summary>
    bool Lock = true;

    [SerializeField] GameObject Underout;

    [SerializeField] Speech black;

    void Start()
    {
        // The static count survives scene loads, so it is zeroed each time this scene starts.
        CodeGameManager.finishedgames = 0;
    }

    void Update()
    {

    }

    public override void CursorClick(GameObject Cursor)
    {
        if (DialogueManager.IsInDialogue)
            return;

        // Checked on every click, so the first click after the third game goes to LastScene,
        // replacing the waiting line.
        if (CodeGameManager.finishedgames == 3)
            story = 2;

        switch (story)
        {
            case 0:StartCoroutine(DialogueManager.Instance.StartDialogue(waitdialogue)); break;
            case 1: StartCoroutine(OpenScene());break;
            case 2:StartCoroutine(LastScene());break;
            default:
                return;
        }
    }

    IEnumerator OpenScene()
    {
        // Yielding the IEnumerator runs the dialogue as a nested coroutine and resumes only when
        // it ends.
        yield return DialogueManager.Instance.StartDialogue(dialogue);

        // From now on, clicks play waitdialogue.
        story = 0;

        foreach (BoxCollider2D i in Computers)
        {
            i.enabled = true;
        }

        yield return new WaitUntil(() => StartCodeGame.GameStarted);

        yield return new WaitForSeconds(8);

        yield return DialogueManager.Instance.StartDialogue(dialogue1);

        // Waits for the first finished game, then for the count to reach 2.
        yield return new WaitUntil(() => CodeGameManager.FinishedGame);


        yield return new WaitUntil(() => CodeGameManager.finishedgames == 2);

        // Cleared so the next wait needs a fresh start, that is, the third game.
        StartCodeGame.GameStarted = false;

        yield return new WaitUntil(() => StartCodeGame.GameStarted);

        yield return new WaitForSeconds(2);

        yield return DialogueManager.Instance.StartDialogue(dialogue2);


    }

    IEnumerator LastScene()
    {
        yield return DialogueManager.Instance.StartDialogue(dialogue3);

        // Lock is read only after dialogue has ended, so a LastChoice call made before then stops
        // the scene change.
        yield return new WaitUntil(() => DialogueManager.IsInDialogue == false);

        if (Lock == false)
        {
            yield break;
        }

        // The halt is released just before loading, so the counter carries nothing into the next
        // scene.
        PlayerMovement.HaltPlayer++;

        yield return new WaitForSeconds(1.5f);
        Out.SetActive(true);

        yield return new WaitForSeconds(.8f);
        PlayerMovement.HaltPlayer--;

        UnityEngine.SceneManagement.SceneManager.LoadScene(Scene);
    }

    /// <summary>
    /// Clearing Lock makes a running LastScene stop before leaving, so this ending replaces that
    /// one.
    /// </summary>
    public void LastChoice()
    {
        Lock = false;

        StartCoroutine(LastChoiceC());
    }

    IEnumerator LastChoiceC()
    {
        yield return new WaitUntil(() => DialogueManager.IsInDialogue == false);
        // Underout appears once dialogue closes; 3 s later the black dialogue plays, and 1 s after
        // it "Credits" loads.
        Underout.SetActive(true);
        yield return new WaitForSeconds(3);

        yield return DialogueManager.Instance.StartDialogue(black);

        yield return new WaitForSeconds(1);

        UnityEngine.SceneManagement.SceneManager.LoadScene("Credits");
    }

}
