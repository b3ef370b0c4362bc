/*
 * Borrows a shadow object from a pool and keeps it under this object. Enabling only sets a flag,
 * so the pool is asked for a shadow in the next LateUpdate; disabling just deactivates the shadow.
 */
using UnityEngine;

public class Shadow : MonoBehaviour
{
    public GameObject shadowPool;
    GameObject shadowObj;
    bool assignShadow;
    public float shadowScale = 1f;

    void OnEnable()
    {
        assignShadow = true;
    } 

    void LateUpdate()
    {
        if( assignShadow )
        {
            assignShadow = false;
            shadowObj = shadowPool.GetComponent<ShadowManager>().Poof();
            shadowObj.transform.localScale = Vector3.one * shadowScale;
            shadowObj.SetActive(true);
        }

        if( shadowObj )
        {
            shadowObj.transform.LookAt(transform.position - Vector3.forward * 0.1f, Vector3.up);
            shadowObj.transform.Rotate(Vector3.right * 90f);
            // The shadow follows only this object's x; its y and z are pinned to 0 in its parent's
            // space.
            shadowObj.transform.localPosition = new Vector3(transform.position.x, 0f, 0f);
        }
    }

    public void DisableShadow()
    {
        if( shadowObj )
        {
            shadowObj.SetActive(false);
        }
    }
    
    void OnDisable()
    {
        DisableShadow();
    }
}
