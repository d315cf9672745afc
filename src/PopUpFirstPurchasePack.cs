using UnityEngine;

/// <summary>
/// The bonus of the first purchase: gold rains, or the fixed gold when that is worth more, and diamonds.
/// </summary>
public class PopUpFirstPurchasePack : MonoBehaviour {
	public int GoldsFirstPurchase = 10;
	public long GoldsFixFirstPurchase = 5000;
	public int DiamondsFirstPurchase = 100;
}
