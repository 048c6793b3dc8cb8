/*
 * When a Player-tagged collider enters the trigger, it halts the player and activates Out. After
 * 0.8 s it releases the halt and loads the scene named in Scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveScenes : MonoBehaviour
{
    [SerializeField] private GameObject Out;

    [SerializeField] private string Scene;

    void Start()
    {
    }

    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!collision.CompareTag("Player"))
            return;

        StartCoroutine(leave());
    }

    IEnumerator leave()
    {
        PlayerMovement.HaltPlayer++;
        Out.SetActive(true);

        yield return new WaitForSeconds(.8f);
        // Released before loading because HaltPlayer is static and would otherwise freeze the
        // player in the next scene.
        PlayerMovement.HaltPlayer--;
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scene);
    }
}
