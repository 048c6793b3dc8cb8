/*
 * Starts the attached Speech on a near click or the farDialogue Speech on a far click, and ignores
 * both while any dialogue is showing.
 */
using UnityEngine;
public class DialogueClick : CursorEvent
{
    public Speech dialogue;
    public Speech farDialogue;

    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites any inspector value of dialogue with this object's own Speech
        // component.
        dialogue = GetComponent<Speech>();
    }

   
    public override void CursorClick(GameObject csr)
    {
        if (DialogueManager.IsInDialogue == true)
        {
            return;
        }
        StartCoroutine(DialogueManager.Instance.StartDialogue(dialogue));
    }
    public override void SecondaryCursorClick(GameObject Cursor)
    {
        if (DialogueManager.IsInDialogue == true)
        {
            return;
        }
        StartCoroutine(DialogueManager.Instance.StartDialogue(farDialogue));
    }
}
