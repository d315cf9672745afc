using UnityEngine;
using UnityEngine.UI;
using GFramework;

public class CanvasManager : SingletonMono<CanvasManager> {
	public Button ButtonFistPurchase;
	public Button mHalloweenBtn;
	public UIDiamondTab mUIDiamondTab;
	public GameObject mDealBtn;
	public bool isShowUpdateGiftiz;

	/// <summary>
	/// The deal shows while purchases are multiplied.
	/// </summary>
	public void checkShowDeal(){
		mDealBtn.SetActive(SingletonMono<PaymentManager>.instance.diamondEvent > 1);
	}
}
