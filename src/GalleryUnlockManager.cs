using UnityEngine;
using System.Collections.Generic;

public class GalleryUnlockManager : MonoBehaviour {

	//Keeps a series of galleryItemUnlockList that are waiting to be unlocked
	//When the next Commit event is published, the list is read through and each item is unlocked
	private int pendingGalleryUnlock;
	private List<int> pendingGalleryUnlockList;
	// Use this for initialization
	void Awake () {
		// Subscribing in Awake means unlock events are handled even while the object is disabled,
		// as long as it exists.
		EventRouter.Subscribe (Globals.eventTypes.GALLERYUNLOCK, GalleryUnlock);
		EventRouter.Subscribe (Globals.eventTypes.GALLERYCOMMIT, GalleryCommit);
		EventRouter.Subscribe (Globals.eventTypes.GALLERYIMMEDIATECOMMIT, GalleryImmediateCommit);

		pendingGalleryUnlockList = new List<int>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unlock requests are forwarded as an immediate commit rather than queued. Data[0] must be an
	/// int index in 0..80, or the array lookup throws.
	/// </summary>
	private void GalleryUnlock (EventRouter.Event evt) {
		int pending = (int) evt.Data[0];

			//Check to see if the gallery item has already been unlocked, don't unlock again
		if (Globals.galleryUnlocked [pending] == 0) {
			Globals.newGalleryItemThisSession = true;
			EventRouter.Publish (Globals.eventTypes.GALLERYIMMEDIATECOMMIT, this, new object[]{pending});
		}
	}

	//Commits the queued list of pendingGalleryUnlocks
	private void GalleryCommit (EventRouter.Event evt) {

		if (pendingGalleryUnlockList.Count > 0) {
			// The first queued index becomes the item reported as just unlocked. It is read before
			// the loop below empties the list.
			Globals.unlockedGalleryItem = pendingGalleryUnlockList [0];
		}

		// Drains the list front to back. Duplicate indices are harmless because each write stores
		// the same value, 1.
		while (pendingGalleryUnlockList.Count > 0) {
			Globals.galleryUnlocked [pendingGalleryUnlockList [0]] = 1;
			// The key format "galleryUnlocked"+index must match the one Init reads at startup.
			PlayerPrefs.SetInt ("galleryUnlocked"+pendingGalleryUnlockList[0].ToString(), 1);
			pendingGalleryUnlockList.RemoveAt (0);
		}
	}

	//Called when an unlocked item needs to be committed immediately
	private void GalleryImmediateCommit (EventRouter.Event evt) {
		int pending = (int)evt.Data [0];

		// Repeat commits of an already unlocked item leave unlockedGalleryItem and the session
		// flag untouched.
		if (Globals.galleryUnlocked [pending] == 0) {
			Globals.galleryUnlocked [pending] = 1;
			PlayerPrefs.SetInt ("galleryUnlocked" + pending.ToString (), 1);
			Globals.newGalleryItemThisSession = true;
			Globals.unlockedGalleryItem = pending;
		}
	}
}
