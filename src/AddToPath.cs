/*
 * Grows a spline path by appending knots at random headings and moves the main camera along it.
 * The camera aims a few knots ahead and tells the tunnel pool to recycle a chunk as it passes
 * knots. Start appends 34 knots up front, K appends one more, and FixedUpdate advances a slowly
 * rising position along the spline.
 */
using UnityEngine;

public class AddToPath : MonoBehaviour
{
    public GameObject tunnelPool;

    public Transform pathForward;

    private MegaShapeLine p;

    private float pathProgression;

    private int knotProgression = 0;

    private int knotCount = 1;

    private int knotOffset = 15;

    private float nextChunkPercent = 6.0f;

    void Start()
    {
        p = this.GetComponent<MegaShapeLine>();

        for(int i = 0; i < 34; i++)
        {
            AddChunk();
        }

		Debug.Log(p.splines[0].knots.Count);
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.K))
        {
            AddChunk();
        }      
    }

    void FixedUpdate()
    {
        int contact = 0;

        pathProgression += Time.deltaTime*0.01f;
        // contact is written by this call and compared with knotProgression below.
        Vector3 testSpeedPoint = p.splines[0].InterpolateCS(pathProgression, true, ref contact);
        Camera.main.transform.position = testSpeedPoint + Vector3.up * 0.5f;

		if(knotProgression < contact - 2)
        {            
            knotProgression++;
            // Example: knotProgression 1 gives (1 + 3) * 2.7 = 10.8 as the recycled chunk's
            // percent.
            float newPercent = ((knotProgression + 3) * 2.7f);
			tunnelPool.GetComponent<TunnelChunk>().AddChunk(newPercent);
		}

        // Looks four knots ahead, clamped to the last knot of the spline.
        iTween.LookUpdate(Camera.main.gameObject, p.splines[0].knots[Mathf.Min(knotProgression+4, p.splines[0].knots.Count-1)].points[0], 5.0f);        
    }

    void AddChunk()
    {
        Vector3 lastknot = p.GetKnotPos(0, knotCount);
        Vector3 rand = new Vector3(Random.Range(-60f, 60f), Random.Range(-60f, 60f), 0);
        pathForward.Rotate(rand);

        // The new knot sits knotOffset units along the rotated pathForward from knot knotCount,
        // with its handles half a unit before and after it.
        p.splines[0].AddKnot(lastknot + pathForward.forward * knotOffset, lastknot + pathForward.forward * (knotOffset - 0.5f), lastknot + pathForward.forward * (knotOffset + 0.5f));
        p.length = p.CalcLength();
        knotCount++;
    }
}
