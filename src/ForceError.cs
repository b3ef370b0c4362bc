/*
 * Calls ResetFinnStuff on PlayerMove every frame in which an iTween component is on the same
 * object.
 */
using UnityEngine;


public class ForceError : MonoBehaviour
{
    void Start()
    {
    }
    
    void Update()
    {
        if (this.GetComponent<iTween>())
        {
            this.GetComponent<PlayerMove>().ResetFinnStuff();
        }
    }
}
