/*
 * Ends a code minigame through a timed sequence started by FinishGame. It fades the music, plays
 * the out-transition, hides this canvas and switches to the in-transition. It then lowers every
 * CursorSprite IsEnabled counter and PlayerMovement.HaltPlayer by one. Once the fade is done, it
 * records the win in the static flags and counter and deactivates this object.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

public class CodeGameManager : MonoBehaviour
{
    public static CodeGameManager Instance;

    //How many of the minigames you've beaten
    public static int finishedgames;

    


    public int requiredScore;

    [SerializeField]
   
    public UnityEvent Completed;

    [SerializeField]
    public UnityEvent LastOne;


    [SerializeField]
    private GameObject TransitionIn;

    [SerializeField]
    private GameObject TransitionOut;


    [SerializeField]
    private AudioSource source;
    public AudioSource corruptsource;


    public static bool FinishedGame;
    // Start is called before the first frame update
    void Start()
    {
        Instance = this;
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FinishGame()
    {
       StartCoroutine(FinishCoroutine());
        
    }

    private IEnumerator FinishCoroutine()
    {
        yield return new WaitForSeconds(0.05f);
        StartCoroutine(MusicDown());
        TransitionOut.SetActive(true);
        
        yield return new WaitForSeconds(0.8f);

        GetComponent<Canvas>().enabled = false;

        TransitionIn.SetActive(true);
        TransitionOut.SetActive(false);

        yield return new WaitForSeconds(0.05f);

        foreach (CursorSprite mask in CursorSprite.masks)
        {
            mask.IsEnabled--;
        }


        PlayerMovement.HaltPlayer--;

        // The fade takes 25 × 0.06 s = 1.5 s of real time, longer than the roughly 0.85 s of waits
        // that follow its start.
        yield return new WaitUntil(() => musicDown == true);
        FinishedGame = true;
        StartCodeGame.GameStarted = false;
        finishedgames += 1;

        gameObject.SetActive(false);
    }


    private bool musicDown;
    private IEnumerator MusicDown()
    {
        for (int i = 0; i < 25; i++)
        {
            // Twenty-five steps of 0.04 lower the volume by 1.0 in total, from full volume to 0.
            source.volume -= 0.04f;
            yield return new WaitForSecondsRealtime(0.06f);
        }
        musicDown = true;
    }
}
