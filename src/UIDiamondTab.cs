/*
 * Turns the event banner object that the scene assigns on or off.
 */
using UnityEngine;

public class UIDiamondTab : MonoBehaviour {
	public GameObject mEventBanner;

	public void EnableEventVeteran(){
		mEventBanner.SetActive(true);
	}

	public void DisableEventVeteran(){
		mEventBanner.SetActive(false);
	}
}
