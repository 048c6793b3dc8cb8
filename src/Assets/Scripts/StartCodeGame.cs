/*
 * Starts the code mini game when clicked. A primary click resets the shared score and finish flag,
 * halts the player, raises every cursor mask's counter and turns off this collider. It then plays
 * the out and in transitions, shows the game screen and finally sets the static GameStarted flag
 * that scene scripts wait on. A secondary click plays an optional Speech when no dialogue is
 * running.
 */
using System.Collections;
using UnityEngine;

public class StartCodeGame : CursorEvent
{
    [SerializeField] private GameObject GameScreen;
    [SerializeField] private GameObject TransitionIn;
    [SerializeField] private GameObject TransitionOut;

    AudioSource sound;

    public int requiredScore;

    /// <summary>
    /// Static flag read by the room scripts; some of them set it back to false so they can wait for
    /// the next start.
    /// </summary>
    public static bool GameStarted = false;
    [SerializeField] private Speech text;

    void Start()
    {
        sound = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Once playback passes 19 s it jumps back to 5 s, so that section repeats for as long as
        // the sound plays.
        if (sound.time > 19)
        {
            sound.time = 5;
        }
    }

    public override void CursorClick(GameObject Cursor)
    {
        // The coroutine runs on DialogueManager.Instance, so it keeps going even if this object is
        // deactivated while it runs.
        DialogueManager.Instance.StartCoroutine(StartGame(Cursor));
    }

    public override void SecondaryCursorClick(GameObject Cursor)
    {
        if (DialogueManager.IsInDialogue)
            return;

        if (text != null)
            DialogueManager.Instance.StartCoroutine(DialogueManager.Instance.StartDialogue(text));
    }

    IEnumerator StartGame(GameObject csr)
    {
        sound.Play();
        CodeGameManager.FinishedGame = false;
        CorruptClick.CodeScore = 0;
        // This halt and the mask increments are not undone here.
        PlayerMovement.HaltPlayer++;

        yield return new WaitForSeconds(.05f);
        
        foreach (CursorSprite i in CursorSprite.masks)
        {
            i.IsEnabled++;
        }
        GetComponent<BoxCollider2D>().enabled = false;
        TransitionOut.SetActive(true);

        yield return new WaitForSeconds(.8f);

        GameScreen.SetActive(true);
        TransitionIn.SetActive(true);
        TransitionOut.SetActive(false);

        yield return new WaitForSeconds(.05f);

        // GameStarted is set about 0.9 s after the click, once the game screen is already active.
        GameStarted = true;
    }
}
