using UnityEngine;

//used for reparenting objects that are editor created
public class SetParent : MonoBehaviour {

    public Transform parent;

    private bool moved;

    void Start() {
        // The reparent is delayed a hundredth of a second rather than done in Start.
        Invoke("AttachToParent", .01f);
    }

    void AttachToParent() {
        // Zeroing local position and rotation after reparenting snaps the object onto the parent's
        // origin.
        transform.parent = parent;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }
}
