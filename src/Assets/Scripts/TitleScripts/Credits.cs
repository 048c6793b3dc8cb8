/*
 * On start, runs a fixed timeline. After 1 s it opens and removes the cover, holds for 3 s, then
 * closes. While closed it swaps text1 for text2, reopens for 3 s, closes again, and loads "Title
 * screen" 0.8 s later, about 9.8 s after start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Credits : MonoBehaviour
{
    [SerializeField] private GameObject open;
    [SerializeField] private GameObject Cover;
    [SerializeField] private GameObject close;

    [SerializeField] private GameObject text1;
    [SerializeField] private GameObject text2;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(credits());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator credits()
    {
        yield return new WaitForSeconds(1f);

        open.SetActive(true);
        Cover.SetActive(false);

        yield return new WaitForSeconds(3f);

        close.SetActive(true);

        yield return new WaitForSeconds(1f);

        // The text swap happens while close is active, between the two open and close cycles.
        text1.SetActive(false);
        text2.SetActive(true);

        yield return new WaitForSeconds(1f);

        // close is turned off so that open can show again for the second page.
        open.SetActive(true);
        close.SetActive(false);

        yield return new WaitForSeconds(3f);

        close.SetActive(true);

        yield return new WaitForSeconds(.8f);

        UnityEngine.SceneManagement.SceneManager.LoadScene("Title screen");
    }
}
