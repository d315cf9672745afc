/*
 * Toggles a veteran event: enabling sets IsVeteranDay, shows mHalloweenBtn, sets
 * PaymentManager.diamondEvent to 2 and updates the diamond tab and deal display; disabling
 * reverses each step and restores 1.
 */
using UnityEngine;
using GFramework;

public class VeteranManager : Singleton<VeteranManager> {
	public bool IsVeteranDay = false;

	/// <summary>
	/// Init enables the event unconditionally.
	/// </summary>
	public void Init(){
		EnableEventVeteran();
	}	

	public void EnableEventVeteran(){
		IsVeteranDay = true;
		SingletonMono<CanvasManager>.instance.mHalloweenBtn.gameObject.SetActive(true);
		SingletonMono<PaymentManager>.instance.diamondEvent = 2;
		SingletonMono<CanvasManager>.instance.mUIDiamondTab.EnableEventVeteran();
		SingletonMono<CanvasManager>.instance.checkShowDeal();
	}

	public void DisableEventVeteran(){
		IsVeteranDay = false;
		SingletonMono<CanvasManager>.instance.mHalloweenBtn.gameObject.SetActive(false);
		SingletonMono<PaymentManager>.instance.diamondEvent = 1;
		SingletonMono<CanvasManager>.instance.mUIDiamondTab.DisableEventVeteran();
		SingletonMono<CanvasManager>.instance.checkShowDeal();
	}
}
