/*
 * Rescales local x once at start from a 1.33 layout to Globals.aspectRatio, so x 4 at 1.78 becomes
 * about 5.35.
 */
using UnityEngine;

public class AspectRatioSnapper : MonoBehaviour
{
    private float editorX;

    // Use this for initialization
    void Start()
    {
        editorX = transform.localPosition.x;

        float newX = editorX / 1.33f;
        transform.localPosition = new Vector3(newX * Globals.aspectRatio, transform.localPosition.y, transform.localPosition.z);
    }
}
