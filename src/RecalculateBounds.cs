/*
 * Recomputes the mesh's bounds from its vertices once, at start.
 */
using UnityEngine;

public class RecalculateBounds : MonoBehaviour {

	void Start () {
        GetComponent<MeshFilter>().mesh.RecalculateBounds();
	}
        void Update ()
        {
 
        }
}
