/*
 * Shows a Speech in a typewriter-style dialogue box, one line at a time, and runs its two-option
 * choices. StartDialogue stops any running sequence and starts ActuallyStartDialogue, which sizes
 * the box for the first line. LoopDialogue then types each line with a blip sound, waits for
 * Nextline, and hands off to HandleChoice when a line has choices. The static IsInDialogue flag is
 * true from the start of a sequence until EndDialogue finishes. The coroutines poll Nextline,
 * NewBranch and Selection, which are set from outside or by the button methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class DialogueManager : MonoBehaviour
{

    public static DialogueManager Instance;

    [SerializeField]
    private RectTransform Namebox;

    [SerializeField]
    private GameObject DialogueBox;

    [SerializeField]
    private GameObject Arrow;

    public TMP_Text Dialoguetext;
    [SerializeField]
    private TMP_Text Nametext;

    [SerializeField]
    private GameObject ChoicesParent;

    [SerializeField]
    private GameObject DitherUnder;

    AudioSource source;

    // Datafields

    Speech speech;

    public static bool IsInDialogue;

    /// <summary>
    /// Handle to the running ActuallyStartDialogue, so the next StartDialogue call can stop it
    /// before starting a new one.
    /// </summary>
    public static Coroutine Enumerator;
    /// <summary>
    /// Set by ArrowFunction or DialogueEffects.AutoSkipLine; LoopDialogue waits on it after each
    /// line and then clears it.
    /// </summary>
    public bool Nextline;

    public bool NewBranch;

    public float dialoguespeed = 0.005f;

    /// <summary>
    /// Set to 1 when the name box is shown, which adds one row to the box height in LoopDialogue.
    /// </summary>
    private int nameheight = 0;

    private float characterpitch = 0;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;

       source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator StartDialogue(Speech speechObject)
    {
        
        if (Enumerator != null) 
        {
            StopCoroutine(Enumerator);
        }

        Enumerator = StartCoroutine(ActuallyStartDialogue(speechObject));
        // The caller's coroutine resumes only after EndDialogue clears IsInDialogue.
        yield return new WaitUntil(() => !IsInDialogue);
    }

    private IEnumerator ActuallyStartDialogue(Speech speechObject)
    {
        
        IsInDialogue = true;

        speech = speechObject;

        yield return SetupDialogue();
        yield return LoopDialogue();

        // NewBranch is true when a choice ended the loop, and then the choice handling ends or
        // continues the dialogue, so EndDialogue is not run here.
        if (!NewBranch)
        {
        yield return EndDialogue();
        }
    }


    private IEnumerator SetupDialogue()
    {
        

        // Uses only the first line, so the box is sized and shown before typing starts; the
        // conversation array must not be empty.
        if (speech.conversation[0].name != Speech.names.nothing)
        {
            nameheight = 1;
            Namebox.gameObject.SetActive(true);
            if (speech.conversation[0].name == Speech.names.Campbell) {Nametext.text = "Dr. Campbell";}
            else if (speech.conversation[0].name == Speech.names.TALOS) {Nametext.text = "TAL-OS"; }

            Namebox.sizeDelta = new Vector2(Nametext.text.Length + 2, Namebox.sizeDelta.y);
            Dialoguetext.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -3);
        }
        else
        {
            Namebox.gameObject.SetActive(false);
            Nametext.text = "";
            nameheight = 0;
            Dialoguetext.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -2);
        }

        Dialoguetext.text = speech.conversation[0].maintext;
        Dialoguetext.ForceMeshUpdate();
        float textlines = Dialoguetext.textInfo.lineCount;

        // The text is laid out in full first so that lineCount is known, then hidden; LoopDialogue
        // reveals it by raising maxVisibleCharacters.
        Dialoguetext.maxVisibleCharacters = 0;

        DialogueBox.GetComponent<RectTransform>().sizeDelta = new Vector2(DialogueBox.GetComponent<RectTransform>().sizeDelta.x, textlines + 5);
        DialogueBox.GetComponentInChildren<BoxCollider2D>().size = new Vector2(DialogueBox.GetComponent<RectTransform>().sizeDelta.x, textlines + 6);

        yield return new WaitForSecondsRealtime(0.03f);

        DialogueBox.SetActive(true);
        Arrow.SetActive(false);
    }




    private IEnumerator LoopDialogue()
    {
        for (int i = 0; i <= speech.conversation.Length - 1; i++)
        {
            Debug.Log(i);
           Speech.Dialogue Currentline = speech.conversation[i];
           Currentline.Method.Invoke();

            if (Currentline.name != Speech.names.nothing)
            {
            nameheight = 1;
            Namebox.gameObject.SetActive(true);
            if (Currentline.name == Speech.names.Campbell) {Nametext.text = "Dr. Campbell";
            characterpitch = 0.75f;}
            else if (Currentline.name == Speech.names.TALOS) {Nametext.text = "TAL-OS"; characterpitch = 0.65f; }

            Namebox.sizeDelta = new Vector2(Nametext.text.Length + 2, Namebox.sizeDelta.y);
            Dialoguetext.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -3);
            }
            else
            {
            Namebox.gameObject.SetActive(false);
            nameheight = 0;
            Nametext.text = "";
           characterpitch = 0.65f;
            Dialoguetext.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -2);
            }

            // Setup dialogue
            Dialoguetext.text = Currentline.maintext;
            Dialoguetext.ForceMeshUpdate();
            float textlines = Dialoguetext.textInfo.lineCount;

            Dialoguetext.maxVisibleCharacters = 0;

            // The box is one unit tall per text line plus 4, plus 1 more with a name. For example,
            // two lines with a name give 7, and the collider is one unit taller.
            DialogueBox.GetComponent<RectTransform>().sizeDelta = new Vector2(DialogueBox.GetComponent<RectTransform>().sizeDelta.x, textlines + 4 + nameheight);
            DialogueBox.GetComponentInChildren<BoxCollider2D>().size = new Vector2(DialogueBox.GetComponent<RectTransform>().sizeDelta.x, textlines + 5 + nameheight);

            bool checkforpause = false;


            // After '.', '!' or '?', the next space waits 0.075 s and clears the flag, while a
            // further '.' also waits 0.075 s but keeps the flag. So in "Wait... now", the second
            // and third dots and the following space are slowed.
            foreach (char c in Currentline.maintext.ToCharArray())
            {
                float speed = dialoguespeed;
                if (checkforpause)
                {
                    if (c == ' ')
                    {
                        speed = 0.075f;
                        checkforpause = false;
                    }
                    else if (c == '.')
                    {
                        speed = 0.075f;
                    }
                }

                if (c == '.' || c == '!' || c == '?')
                {
                    checkforpause = true;
                }

                // A blip plays before characters 1, 4, 7 and so on, when the visible count is a
                // multiple of 3. It is skipped for '.' and '"', and its pitch is jittered by up to
                // ±0.07 around the speaker's pitch.
                if (Dialoguetext.maxVisibleCharacters % 3 == 0 && c != '.' && c != '"')
                {
                    source.pitch = characterpitch + Random.Range(-0.07f, 0.07f);
                    source.PlayOneShot(source.clip);
                }

                // This wait uses scaled time, so typing also stalls when timeScale is 0; the wait
                // after it holds the next character while PauseGame.GamePaused is set.
                yield return new WaitForSeconds(speed);
                Dialoguetext.maxVisibleCharacters++;
                yield return new WaitUntil(() => PauseGame.GamePaused == false);
            }

            NewBranch = false;

            // A line with choices ends this Speech: later lines are not shown, and NewBranch
            // records that the choice took over.
            if (Currentline.choices.Length != 0)
            {
                yield return HandleChoice( i );
                NewBranch = true;

                break;
            }

            if (Nextline == false)
            {
            Arrow.SetActive(true);
            }

            if (Nextline == false)
            {
            yield return new WaitUntil(() => Nextline == true);

            yield return new WaitForSeconds( 0.03f);
            } 

            Nextline = false;
            Arrow.SetActive(false);
            
        }

    }


    public void ArrowFunction()
    {
        Nextline = true;
    }
    private IEnumerator EndDialogue()
    {
        // LastAction fires only when the dialogue ends here, not when a choice leads to another
        // Speech.
        speech.LastAction?.Invoke();
        Arrow.SetActive(false);
        DialogueBox.SetActive(false);
       
        // IsInDialogue clears 0.03 s after the box hides, and that is what releases
        // StartDialogue's wait.
        yield return new WaitForSeconds(0.03f);
        IsInDialogue = false;
        NewBranch = false;
    }

    int Selection;

   

    private IEnumerator HandleChoice(int index)
    {

        yield return new WaitForSeconds(0.5f);
        PlayerMovement.HaltPlayer++;
        yield return new WaitForSeconds(0.25f);

        Selection = 0;

        DitherUnder.SetActive(true);
        

        yield return new WaitForSeconds(0.25f);

        ChoicesParent.SetActive(true);
        // Exactly two options are filled, so ChoicesParent needs at least two children and the
        // line needs at least two choices.
        for (int i = 0; i <= 1; i++)
        {
            GameObject choice = ChoicesParent.transform.GetChild(i).gameObject;
            
            choice.GetComponentInChildren<TMP_Text>().text = speech.conversation[index].choices[i].option;
            choice.GetComponentInChildren<TMP_Text>().ForceMeshUpdate();

            float count = choice.GetComponentInChildren<TMP_Text>().textInfo.lineCount;

            // Each option box is sized to its text line count plus 2; for example, one line gives
            // 3 units.
            choice.GetComponent<RectTransform>().sizeDelta = new Vector2(choice.GetComponent<RectTransform>().sizeDelta.x, count + 2);
            choice.GetComponentInChildren<BoxCollider2D>().size = new Vector2(choice.GetComponent<RectTransform>().sizeDelta.x, count + 2);

        }


        yield return new WaitUntil(() => Selection != 0);

        yield return new WaitForSeconds(0.05f);


        // Selection is 1 or 2, set by ButtonOne or ButtonTwo, and indexes choices[Selection - 1].
        // A chosen speechpointer starts a new Speech; otherwise the dialogue ends and the choice's
        // action runs.
        if (speech.conversation[index].choices[Selection - 1].speechpointer != null)
        {
            StartCoroutine(StartDialogue(speech.conversation[index].choices[Selection - 1].speechpointer));
        }
        else
        {
            StartCoroutine(EndDialogue());
            speech.conversation[index].choices[Selection - 1].action.Invoke();
           
        }

        
        DitherUnder.SetActive(false);
        ChoicesParent.SetActive(false);


        PlayerMovement.HaltPlayer--;
    }

    public void ButtonOne()
    {
        Selection = 1;
    }

    public void ButtonTwo()
    {
        Selection = 2;
    }
}
