using UnityEngine;

public class DeactivateObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Turns off the whole GameObject, so its scripts stop updating until it is reactivated.
    /// </summary>
    public void Deactivate()
    {
        gameObject.SetActive(false);
    }
}
