/*
 * Clickable door that toggles open and closed through its parent's Animator. A click is ignored
 * while an animation is running or when Canclick is false; otherwise it starts the open or close
 * coroutine that matches the closed flag. Each coroutine waits 0.05 s, plays its clip and
 * animation state, and marks moving for 0.5 s. It then flips closed and the parent's
 * BoxCollider2D, and turns the Animator off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : CursorEvent
{

    private Animator anim;
    private AudioSource audioS;

    [SerializeField]
    private AudioClip open;
    [SerializeField]
    private AudioClip close;
    private bool moving;
    //To determine whether dialogue needs to play before door opens or something.
    public bool Canclick;

    // Start is called before the first frame update
    void Start()
    {
        anim = transform.parent.gameObject.GetComponent<Animator>();
        audioS = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   
   
    public override void CursorClick(GameObject Cursor)
    {

        if (moving == true || Canclick == false)
        {
            return;
        }
        
        else if (closed == true)
        {
         StartCoroutine(OpenDoorC());
        return;
    }
        StartCoroutine(CloseDoorC());
        return;
    }

    /// <summary>
    /// OpenDoor and CloseDoor skip the Canclick and moving checks, so other scripts can drive the
    /// door directly.
    /// </summary>
    public void OpenDoor()
    {
       StartCoroutine(OpenDoorC());
    }
    private IEnumerator OpenDoorC()
    {
        yield return new WaitForSeconds(0.05f);

        //Start animation flowwwww (SKRAA!!)
        anim.enabled = true;
        audioS.clip = open;
        audioS.pitch = 0.9f;
        audioS.Play();
        anim.Play("door open");

        moving = true;

        yield return new WaitForSeconds(0.5f);

        //End animation flow
        moving = false;
     closed = false;

        // The parent's collider is off only while the door is open; CloseDoorC turns it back on.
        transform.parent.gameObject.GetComponent<BoxCollider2D>().enabled = false;

        anim.enabled = false;


    }

    public void CloseDoor()
    {
        StartCoroutine(CloseDoorC());
    }
    private IEnumerator CloseDoorC()
    {
        yield return new WaitForSeconds(0.05f);
        //Start animation flowwwww (SKRAA!!)
        anim.enabled = true;
        audioS.clip = close;
        audioS.pitch = 1f;
        audioS.Play();
        anim.Play("DoorClose");

        moving = true;

        yield return new WaitForSeconds(0.5f);

        //End animation flow
        moving = false;
        closed = true;
        transform.parent.gameObject.GetComponent<BoxCollider2D>().enabled = true;

        anim.enabled = false;


    }

    /// <summary>
    /// Doors start closed, so the first click opens them.
    /// </summary>
    private bool closed = true;
}
