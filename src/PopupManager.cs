/*
 * Lets code reach the three popups the scene assigns through one singleton lookup.
 */
using UnityEngine;
using GFramework;

public class PopupManager : SingletonMono<PopupManager> {
	public PopUpFirstPurchasePack popUpFirstPurchasePack;
	public PopUpComboPackManager mPopUpComboPackManager;
	public PopUpInfoTrophies mPopUpInfoTrophies;
}
