/*
 * Every frame, moves this object's x and y onto a 0.125 grid and leaves z as it is. For example, x
 * = 1.3 gives 1.3 / 0.125 = 10.4, which rounds to 10, so x becomes 1.25.
 */
using UnityEngine;

public class PixelSnapScript : MonoBehaviour
{
    void Update()
    {
        Vector3 tempVect = transform.position;
        tempVect.x = Mathf.Round(tempVect.x / .125f) * .125f;
        tempVect.y = Mathf.Round(tempVect.y / .125f) * .125f;
        transform.position = tempVect;
    }
}
