// Stand-in for the Upsight wrapper (ads and analytics on game launch, "more games" and results):
// written from the game's calls. The service is not here: it prints what it was asked and shows
// nothing.
using System;
using UnityEngine;

public class UpsightTimeTangle : MonoBehaviour {
	public void GameLaunch() {
		Console.WriteLine("[Upsight] GameLaunch");
	}

	public void GameMore() {
		Console.WriteLine("[Upsight] GameMore");
	}

	public void GameResults() {
		Console.WriteLine("[Upsight] GameResults");
	}
}
