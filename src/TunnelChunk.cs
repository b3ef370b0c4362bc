/*
 * Keeps the object's children as a queue. Each AddChunk sets the front child's path-deform percent
 * and moves that child to the back, recycling the oldest chunk.
 */
using UnityEngine;
using System.Collections.Generic;

public class TunnelChunk : MonoBehaviour
{
    private List<GameObject> chunks;

	void Start ()
    {
        // The list is filled in Start, so AddChunk needs Start to have run and at least one child
        // present.
        chunks = new List<GameObject>();

        for(int i = 0; i < this.transform.childCount; i++)
        {
            chunks.Add(this.transform.GetChild(i).gameObject);
        }
    }
	
	void Update ()
    {
        
    }

    public void AddChunk(float newPercent)
    {
        GameObject chunkToMove;
        chunkToMove = chunks[0];
        chunks.RemoveAt(0);
        chunkToMove.GetComponent<MegaWorldPathDeform>().percent = newPercent;
        chunks.Add(chunkToMove);
    }
}
