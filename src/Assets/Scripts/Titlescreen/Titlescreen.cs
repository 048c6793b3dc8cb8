/*
 * Handles the title screen's play and exit buttons. Each press activates Out after 0.03 s and, 0.8
 * s later, either loads the scene named in Scene or quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Titlescreen : MonoBehaviour
{
    bool play;
    bool exit;

    [SerializeField] private GameObject In;
    [SerializeField] private GameObject Out;

    [SerializeField] private string Scene;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Play()
    {
        // The flag is never cleared, so repeated presses cannot start a second transition.
        if (play)
            return;
        play = true;
        StartCoroutine(PlayC());
    }

    public void Exit()
    {
        if (exit)
            return;
        exit = true;
        StartCoroutine(ExitC());
    }

    IEnumerator PlayC()
    {
        yield return new WaitForSeconds(.03f);

        Out.SetActive(true);

        yield return new WaitForSeconds(.8f);

        UnityEngine.SceneManagement.SceneManager.LoadScene(Scene);
    }
    IEnumerator ExitC()
    {
        yield return new WaitForSeconds(.03f);

        Out.SetActive(true);

        yield return new WaitForSeconds(.8f);

        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }
}
