/*
 * Thin public wrappers that forward to the DialogueManager.Instance singleton to start a Speech,
 * set the typing speed, skip the current line or swap the dialogue font. Each call needs that
 * manager's Start to have already set Instance.
 */
using UnityEngine;
using TMPro;

public class DialogueEffects : MonoBehaviour
{

    [SerializeField]
    private TMP_FontAsset CorruptFont;

    [SerializeField]
    private TMP_FontAsset NormalFont;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartNewDialogue(Speech dialogue)
    {
        StartCoroutine(DialogueManager.Instance.StartDialogue(dialogue));
    }

    public void SetTextSpeed(float speed)
    {
        DialogueManager.Instance.dialoguespeed = speed;
        Debug.Log("Changing speed");
    }


    // Skip to next line automatically
    public void AutoSkipLine()
    {
        // Setting Nextline while a line is still typing makes LoopDialogue skip the arrow and the
        // wait for a click on that line.
        DialogueManager.Instance.Nextline = true;
    }


    public void CorruptText()
    {
        DialogueManager.Instance.Dialoguetext.font = CorruptFont;
    }

    public void NormalText()
    {
        DialogueManager.Instance.Dialoguetext.font = NormalFont;
    }

    private bool CheckForNextLine()
    {
        return DialogueManager.Instance.Nextline || DialogueManager.Instance.NewBranch;
    }
}
