/*
 * Turns on wireframe drawing only for this camera's render.
 */
using UnityEngine;

public class WireframeRender : MonoBehaviour{
	void OnPreRender(){
		GL.wireframe = true;
	}
	void OnPostRender(){
		GL.wireframe = false;
	}
}
