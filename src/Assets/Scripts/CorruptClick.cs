/*
 * Reacts to a cursor click: after two short delays it turns off its collider, plays the shared
 * corrupt sound, starts its animator and adds one to a score shared by every instance. The score
 * is compared with CodeGameManager.Instance.requiredScore. One short of the target fires LastOne,
 * reaching the target fires Completed, and any other click shows this object's own Speech, if it
 * has one.
 */
using System.Collections;
using UnityEngine;

public class CorruptClick : CursorEvent
{
    /// <summary>
    /// Static, so every CorruptClick adds to one count. StartCodeGame.StartGame sets it back to 0
    /// when a game begins.
    /// </summary>
    public static int CodeScore = 0;
    private Animator anim;

    private Speech dialogue;

    private CursorSprite sprite;
    private GameObject csr;

    private void Start()
    {
        anim = GetComponentInChildren<Animator>();
        dialogue = GetComponent<Speech>();
        sprite = GetComponent<CursorSprite>();
    }

    void Update()
    {
        
    }

    public override void CursorClick(GameObject Cursor)
    {
        // Stored here, but Click never reads it.
        csr = Cursor;
        StartCoroutine(Click());
    }

    IEnumerator Click()
    {
        yield return new WaitForSeconds(.05f);

        GetComponent<BoxCollider2D>().enabled = false;

        yield return new WaitForSeconds(.05f);

        CodeGameManager.Instance.corruptsource.Play();

        anim.enabled = true;

        CodeScore++;

        // With requiredScore 10, the ninth click comes here. LastOne fires 1.5 s later, but only
        // if no dialogue is open when the click lands; otherwise it is skipped for good.
        if (CodeScore == CodeGameManager.Instance.requiredScore - 1)
        {
            if (DialogueManager.IsInDialogue)
                yield break;

            yield return new WaitForSeconds(1.5f);

            CodeGameManager.Instance.LastOne.Invoke();
        }
        else if (CodeScore == CodeGameManager.Instance.requiredScore)
        {
            // The final click waits for any open dialogue to close instead of giving up, so
            // Completed is not lost to a running dialogue.
            yield return new WaitUntil(() => DialogueManager.IsInDialogue == false);

            yield return new WaitForSeconds(1.5f);

            CodeGameManager.Instance.Completed.Invoke();
        }
        else
        {
            // Ordinary clicks wait first and then check for dialogue, so a dialogue that opens
            // during the 1.5 s also suppresses this one.
            yield return new WaitForSeconds(1.5f);

            if (DialogueManager.IsInDialogue)
                yield break;

            if (dialogue != null)
                StartCoroutine(DialogueManager.Instance.StartDialogue(dialogue));
        }
    }
}
