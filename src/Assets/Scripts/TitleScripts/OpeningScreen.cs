/*
 * Hides the system pointer, then runs a timed opening. After 1 s it shows open and removes the
 * cover, after another 3.5 s it shows close, and 1.5 s later it loads the scene named in Scene,
 * about 6 s in total.
 */
using System.Collections;
using UnityEngine;

public class OpeningScreen : MonoBehaviour
{
    [SerializeField] private GameObject Cover;

    [SerializeField] private GameObject open;
    [SerializeField] private GameObject close;

    [SerializeField] private string Scene;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = false;

        StartCoroutine(opening());
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator opening()
    {       
        yield return new WaitForSeconds(1f);

        open.SetActive(true);
        Cover.SetActive(false);

        yield return new WaitForSeconds(3.5f);

        close.SetActive(true);

        yield return new WaitForSeconds(1.5f);

        UnityEngine.SceneManagement.SceneManager.LoadScene(Scene);
    }
}
