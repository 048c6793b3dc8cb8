/*
 * Toggles pause each time InputManager.PausePressed fires. The toggle moves three shared counters
 * in step: each CursorSprite mask's IsEnabled, Time.timeScale and PlayerMovement.HaltPlayer. It
 * also swaps the pause menu, dither and pause button. leaveGame fades out, resets the global
 * statics and loads the "Title screen" scene. The counters are shared with other scripts, so every
 * increment made here must be matched by a decrement when resuming.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PauseGame : MonoBehaviour
{
    [SerializeField] private GameObject Pause;
    [SerializeField] private GameObject Dither;
    [SerializeField] private GameObject PauseButton;

    [SerializeField] private GameObject Out;

    public static bool GamePaused = false;

    /// <summary>
    /// Subscribing on enable and unsubscribing on disable keeps a disabled or destroyed object from
    /// receiving pause presses.
    /// </summary>
    public void OnEnable()
    {
        InputManager.PausePressed += Pausefunc;
    }

    public void OnDisable()
    {
        InputManager.PausePressed -= Pausefunc;
    }

    public void Pausefunc()
    {
        StartCoroutine(delaypause());
    }
    IEnumerator delaypause()
    {
        // The direction is taken from GamePaused before it flips: pausing raises each mask's
        // counter and resuming lowers it.
        if (GamePaused)
        {
            foreach (var i in CursorSprite.masks)
            {
                i.IsEnabled--;
            }
        }
        else
        {
            foreach (var i in CursorSprite.masks)
            {
                i.IsEnabled++;
            }
        }

        // Uses real time because Time.timeScale is 0 while paused; a scaled WaitForSeconds would
        // never finish when resuming.
        yield return new WaitForSecondsRealtime(0.06f);

        GamePaused = !GamePaused;

        Pause.SetActive(GamePaused);
        Dither.SetActive(GamePaused);
        PauseButton.SetActive(!GamePaused);

        if (GamePaused)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;

        // HaltPlayer is a counter that other scripts also raise. Pausing adds one and resuming
        // removes one, so a halt held by a cutscene is still in place after unpausing.
        if (GamePaused)
            PlayerMovement.HaltPlayer = PlayerMovement.HaltPlayer + 1;
        else
            PlayerMovement.HaltPlayer = PlayerMovement.HaltPlayer - 1;
    }

    public void leaveGame()
    {
        StartCoroutine(LeaveGameC());
    }

    IEnumerator LeaveGameC()
    {
        // Real-time waits are needed because this is reached from the pause menu while timeScale
        // is 0.
        yield return new WaitForSecondsRealtime(.03f);

        Out.SetActive(true);

        yield return new WaitForSecondsRealtime(.8f);

        // Statics survive scene loads, so they are restored first. Setting HaltPlayer to 0 also
        // drops halts that other scripts still hold.
        Time.timeScale = 1;

        PlayerMovement.HaltPlayer = 0;
        GamePaused = false;

        UnityEngine.SceneManagement.SceneManager.LoadScene("Title screen");
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
