/*
 * Holds the six pack value sets. ProcessComboPack reads the saved IsPayment flag on each call and
 * shows the starter pack panel only while that flag is unset; ButtonClose hides the whole popup.
 */
using System;
using UnityEngine;
using GFramework;

[Serializable]
public class ComboPack {
	public int ValuePerGold;
	public int ValueFixGold;
	public long ValuePerFixGold;
	public int ValueDiamond;
	public int ValueRelic;
}

/// <summary>
/// comboPack[0] is the starter pack, 1 to 5 the combo packs.
/// </summary>
public class PopUpComboPackManager : MonoBehaviour {
	public ComboPack[] comboPack = new ComboPack[6];
	public GameObject mStarterPackPanel;

	public void ButtonClose(){
		gameObject.SetActive(false);
	}

	public void ProcessComboPack(){
		mStarterPackPanel.SetActive(!Singleton<SaveGameManager>.instance.LoadIsPayment());
	}
}
