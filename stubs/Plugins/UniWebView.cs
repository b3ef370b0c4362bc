// Stand-in for the UniWebView plug-in (a web page shown over the game): written from the game's
// calls. A browser is not here: it prints what it was asked and shows nothing.
using System;
using UnityEngine;

public class UniWebView : MonoBehaviour {
	public string url { get; set; }
	public UniWebViewEdgeInsets insets { get; set; } = new UniWebViewEdgeInsets(0, 0, 0, 0);

	public void Load() {
		Console.WriteLine("[UniWebView] Load " + url);
	}

	public void Show() {
		Console.WriteLine("[UniWebView] Show " + url + " insets " + insets.top + "," + insets.left + "," + insets.bottom + "," + insets.right);
	}

	public void Hide() {
		Console.WriteLine("[UniWebView] Hide " + url);
	}
}

/// <summary>Margins of the page from the screen edges, in points.</summary>
public class UniWebViewEdgeInsets {
	internal readonly int top, left, bottom, right;

	public UniWebViewEdgeInsets(int top, int left, int bottom, int right) {
		this.top = top;
		this.left = left;
		this.bottom = bottom;
		this.right = right;
	}
}

public static class UniWebViewHelper {
	/// <summary>Not on iOS here, so never a Retina iOS screen.</summary>
	public static bool RunningOnRetinaIOS() {
		return false;
	}
}
