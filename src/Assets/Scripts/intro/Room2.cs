/*
 * Scripts a room that needs two code game starts. After the opening dialogue it waits for one
 * start, clears GameStarted, plays a second dialogue and waits for another start. It then waits
 * for that game to finish, plays the closing dialogue, makes the door clickable and removes block.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room2 : MonoBehaviour
{
    [SerializeField] private Speech dialogue;
    [SerializeField] private Speech dialogue1;
    [SerializeField] private Speech dialogue2;

    [SerializeField] private Door door;

    [SerializeField] GameObject block;

    void Start()
    {
        StartCoroutine(Scene());
    }

    void Update()
    {

    }

    IEnumerator Scene()
    {
        yield return new WaitForSeconds(1.5f);

        yield return DialogueManager.Instance.StartDialogue(dialogue);

        yield return new WaitUntil(() => StartCodeGame.GameStarted);

        // Cleared so that the next wait needs a second, separate start.
        StartCodeGame.GameStarted = false;

        yield return new WaitForSeconds(2);

        yield return DialogueManager.Instance.StartDialogue(dialogue1);

        yield return new WaitUntil(() => StartCodeGame.GameStarted);

        // Cleared after the second start, so only a finish that comes after it releases the next
        // wait.
        CodeGameManager.FinishedGame = false;

        yield return new WaitUntil(() => CodeGameManager.FinishedGame);

        yield return new WaitForSeconds(1.5f);

        yield return DialogueManager.Instance.StartDialogue(dialogue2);

        door.Canclick = true;

        // block is removed only after the closing dialogue has finished.
        block.SetActive(false);
    }
}
