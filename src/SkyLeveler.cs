/*
 * Makes the sky follow the camera at half strength: half its roll and half its x position.
 */
using UnityEngine;

public class SkyLeveler : MonoBehaviour
{
    public GameObject cam;

    void Start()
    {
    }

    void LateUpdate()
    {
        float tempZ = cam.transform.localEulerAngles.z;
        // Maps angles above 180 to negatives, so a roll of 350 becomes −10 and halves to −5 rather
        // than 175.
        if(tempZ > 180f)
        {
            tempZ -= 360f;
        }
        transform.localEulerAngles = new Vector3(0f, 0f, tempZ * 0.5f);
        transform.position = new Vector3(cam.transform.position.x * 0.5f, 0f, 0f);
    }
}
