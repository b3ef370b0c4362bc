// Stand-in for the MegaShapes part of the MegaFiers plug-in (spline shapes and deformers that follow
// them): written from the game's calls. Splines are cubic Bezier curves through their knots, with
// real length and arc-length interpolation; the deformers only keep their settings.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A spline point: points[0] is the position, points[1] the in-handle, points[2] the out-handle.</summary>
public class MegaKnot {
	public Vector3[] points = new Vector3[3];
}

public class MegaSpline {
	const int Steps = 32; // samples per segment for length and arc-length lookup

	public List<MegaKnot> knots = new List<MegaKnot>();

	public void AddKnot(Vector3 p, Vector3 invec, Vector3 outvec) {
		MegaKnot knot = new MegaKnot();
		knot.points[0] = p;
		knot.points[1] = invec;
		knot.points[2] = outvec;
		knots.Add(knot);
	}

	int Segments(bool closed) {
		if (knots.Count < 2) return 0;
		return closed ? knots.Count : knots.Count - 1;
	}

	// Point at t (0..1) on segment i: from knot i along its out-handle to knot i+1 (wrapping) along its in-handle.
	Vector3 Bezier(int i, float t) {
		MegaKnot a = knots[i], b = knots[(i + 1) % knots.Count];
		float u = 1f - t;
		return a.points[0] * (u * u * u) + a.points[2] * (3f * u * u * t) + b.points[1] * (3f * u * t * t) + b.points[0] * (t * t * t);
	}

	float SegmentLength(int i) {
		float len = 0f;
		Vector3 prev = Bezier(i, 0f);
		for (int s = 1; s <= Steps; s++) {
			Vector3 p = Bezier(i, (float)s / Steps);
			len += Vector3.Distance(prev, p);
			prev = p;
		}
		return len;
	}

	/// <summary>Length summed over the segments, sampled.</summary>
	internal float Length(bool closed) {
		float len = 0f;
		int n = Segments(closed);
		for (int i = 0; i < n; i++) len += SegmentLength(i);
		return len;
	}

	/// <summary>
	/// The point at fraction alpha of the spline's length (wrapped when closed, else clamped to 0..1);
	/// k gets the segment it lies on, which starts at knot k.
	/// </summary>
	public Vector3 InterpolateCS(float alpha, bool closed, ref int k) {
		int n = Segments(closed);
		if (n == 0) {
			k = 0;
			return knots.Count > 0 ? knots[0].points[0] : Vector3.zero;
		}
		alpha = closed ? alpha - Mathf.Floor(alpha) : Mathf.Clamp01(alpha);
		float target = alpha * Length(closed);
		for (int i = 0; i < n; i++) {
			// Walk the segment's samples until the distance left is used up.
			Vector3 prev = Bezier(i, 0f);
			for (int s = 1; s <= Steps; s++) {
				Vector3 p = Bezier(i, (float)s / Steps);
				float d = Vector3.Distance(prev, p);
				if (target <= d || (i == n - 1 && s == Steps)) {
					k = i;
					float f = d > 0f ? Mathf.Clamp01(target / d) : 0f;
					return Bezier(i, (s - 1 + f) / Steps);
				}
				target -= d;
				prev = p;
			}
		}
		k = n - 1;
		return Bezier(n - 1, 1f);
	}
}

/// <summary>A line shape; a new one holds one spline of two knots, a unit apart along +z.</summary>
public class MegaShapeLine : MonoBehaviour {
	public List<MegaSpline> splines = new List<MegaSpline> { DefaultLine() };
	public float length;

	static MegaSpline DefaultLine() {
		MegaSpline spline = new MegaSpline();
		Vector3 step = Vector3.forward / 3f;
		spline.AddKnot(Vector3.zero, -step, step);
		spline.AddKnot(Vector3.forward, Vector3.forward - step, Vector3.forward + step);
		return spline;
	}

	/// <summary>The length of the first spline, open, knot to knot.</summary>
	public float CalcLength() {
		return splines.Count > 0 ? splines[0].Length(false) : 0f;
	}

	public Vector3 GetKnotPos(int spline, int knot) {
		return splines[spline].knots[knot].points[0];
	}
}

/// <summary>Bends an object along a path; percent is how far along it sits.</summary>
public class MegaWorldPathDeform : MonoBehaviour {
	public float percent;
}

/// <summary>Turns a book page; turn is how far it is turned.</summary>
public class MegaPageFlip : MonoBehaviour {
	public float turn;
}
