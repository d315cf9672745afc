/*
 * Bridges Unibill in-app purchases to the game's currencies. Start checks that the
 * unibillInventory.json resource loads, hooks the handlers to Unibiller's events, initialises it
 * and caches its item list. A UI call to purchaseItemClick maps a PurchaseItems value through
 * PurchaseItemsID to a cached item and starts its purchase. When Unibiller reports completion,
 * onPurchased grants a one-time first-purchase bonus and lets the combo pack popup process the
 * purchase. It then credits diamonds for diamond products or schedules a tmp pack method for pack
 * products, and records a BUY_IAP trophy.
 */
using UnityEngine;
using GFramework;
using Unibill;
using TapOrcUtility;

public class PaymentManager : SingletonMono<PaymentManager> {

	/// <summary>
	/// Each value's number is an index into PurchaseItemsID, so a new value needs its id string at
	/// the same position in that array.
	/// </summary>
	public enum PurchaseItems
	{
		PayDiamond002USD = 0,
		PayDiamond005USD = 1,
		PayDiamond010USD = 2,
		PayDiamond025USD = 3,
		PayDiamond050USD = 4,
		PayDiamond100USD = 5,
		StarterPack001USD = 6,
		ComboPack1 = 7,
		ComboPack2 = 8,
		ComboPack3 = 9,
		ComboPack4 = 10,
		ComboPack5 = 11,
		StarterPack002USD = 12
	}

	/// <summary>
	/// Product ids indexed by PurchaseItems. They are matched against each cached item's LocalId,
	/// and the same literals are repeated as the cases in onPurchased, so a changed id must be
	/// changed in both places.
	/// </summary>
	public static string[] PurchaseItemsID = {
		"com.ellebex.taporcs.002paydiamonds.1",
		"com.ellebex.taporcs.005paydiamonds",
		"com.ellebex.taporcs.010paydiamonds",
		"com.ellebex.taporcs.025paydiamonds",
		"com.ellebex.taporcs.050paydiamonds",
		"com.ellebex.taporcs.100paydiamonds",
		"com.ellebex.taporcs.001item.1",
		"com.ellebex.taporcs.combopack1",
		"com.ellebex.taporcs.combopack2",
		"com.ellebex.taporcs.combopack3",
		"com.ellebex.taporcs.combopack4",
		"com.ellebex.taporcs.combopack5",
		"com.ellebex.taporcs.002item",
	};
	/// <summary>
	/// Filled from Unibiller.AllPurchasableItems in Start. It stays null when the inventory
	/// resource is missing, so purchaseItemClick depends on Start having run with the inventory
	/// present.
	/// </summary>
	private PurchasableItem[] items;
	[HideInInspector]
	public bool isBuyPayment = false;
	
	/// <summary>
	/// Multiplier on every diamond product's configured amount in onPurchased: at 1 the config
	/// amount is granted as is, and at 2 a config of 100 grants 200.
	/// </summary>
	public int diamondEvent = 1;

	private int countFrameDelay_onFailed = 0;
	
	void Start()
	{
		// Without the inventory resource the GameObject is disabled and no handler is attached, so
		// no purchase is processed.
		if(Resources.Load("unibillInventory.json")==null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");
			gameObject.SetActive(false);
		}		
		else{
			
			// Handlers are attached before Initialise so that no callback raised by initialisation
			// is missed.
			Unibiller.onBillerReady += onBillerReady;			
			Unibiller.onTransactionsRestored += onTransactionsRestored;			
			Unibiller.onPurchaseFailed += onFailed;			
			Unibiller.onPurchaseComplete += onPurchased;			
			Unibiller.onPurchaseRefunded +=onRefunded;			
			Unibiller.Initialise();
			// Cached once, and purchaseItemClick searches this array on every click.
			items = Unibiller.AllPurchasableItems;
		}
	}

	private void onFailed(PurchaseFailedEvent e)
	{
		Debug.Log ("Purchase failed: "+e.PurchasedItem.Id);
		Debug.Log (e.Reason);
	}
	
	/// <summary>
	/// Takes the enum number as text from a UI button, so "3" becomes PayDiamond025USD. int.Parse
	/// throws on non-numeric text.
	/// </summary>
	public void BtnpurchaseItemClick(string IDItem){
		purchaseItemClick((PurchaseItems)int.Parse(IDItem));
	}
	
	public void purchaseItemClick(PurchaseItems itemidx) {
		// Linear search for the first item whose LocalId equals the mapped id. If none matches, no
		// purchase starts and nothing is logged.
		for(int i =0; i< items.Length;i++)
		{
			if(items[i].LocalId == PurchaseItemsID[(int)itemidx])
			{
				Unibiller.initiatePurchase(items[i]);
				break;
			}
		}
	}


	private void onBillerReady(UnibillState state)
	{
		Debug.Log ("onBillerReady:"+state);
	}
	
	private void onTransactionsRestored(bool success)
	{
		Debug.Log ("Transactions restored.");
	}
	
	/// <summary>
	/// All rewards are granted here, after Unibiller confirms the purchase, not when it is started.
	/// </summary>
	private void onPurchased(PurchasableItem item)
	{
		Debug.Log ("Purchase OK: "+item.Id);
		Debug.Log (string.Format("{0} has now been purchased {1} times.", item.name, Unibiller.GetPurchaseCount (item)));

		// The saved flag is set first, so this bonus runs once per save. If GetRainGold of
		// GoldsFirstPurchase exceeds GoldsFixFirstPurchase, rain gold is added; otherwise the
		// fixed gold is added. The first-purchase diamonds are then granted and the first-purchase
		// button is hidden.
		if(!Singleton<SaveGameManager>.instance.LoadIsPayment())
        {
            Singleton<SaveGameManager>.instance.SetSaveIsPayment();
			if(SingletonMono<GoldManager>.instance.GetRainGold(SingletonMono<PopupManager>.instance.popUpFirstPurchasePack.GoldsFirstPurchase) > SingletonMono<PopupManager>.instance.popUpFirstPurchasePack.GoldsFixFirstPurchase)
            {
				SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.popUpFirstPurchasePack.GoldsFirstPurchase);
            }
            else{
				SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.popUpFirstPurchasePack.GoldsFixFirstPurchase);
            }            
			SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.popUpFirstPurchasePack.DiamondsFirstPurchase);
            SingletonMono<CanvasManager>.instance.ButtonFistPurchase.gameObject.SetActive(false);
        }


		// Runs for every completed purchase, diamond products included, before the per-product
		// reward.
		SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ProcessComboPack();

        // An id with no case gets no product reward, only the shared steps above and the trophy
        // below.
        switch(item.Id)
        {
            case "com.ellebex.taporcs.002paydiamonds.1":
				// Diamond products read config rows 0 to 5 in PurchaseItems order, each scaled by
				// diamondEvent.
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(0).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.005paydiamonds":
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(1).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.010paydiamonds":
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(2).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.025paydiamonds":
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(3).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.050paydiamonds":
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(4).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.100paydiamonds":
				SingletonMono<GoldManager>.instance.AddDiamond(Singleton<ConfigManager>.instance.configDiamonds.GetConfigDiamonds(5).Diamonds * diamondEvent);
                break;
            case "com.ellebex.taporcs.001item.1":
				// Pack rewards are deferred 0.1 s through Invoke, which finds the method by its
				// name, so the tmp methods must keep these exact names. The combo popup is closed
				// at once.
				Invoke("tmpStarterPack", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
                break;
			case "com.ellebex.taporcs.combopack1":
				Invoke("tmpComboPack1", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
				break;
			case "com.ellebex.taporcs.combopack2":
				Invoke("tmpComboPack2", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
				break;
			case "com.ellebex.taporcs.combopack3":
				Invoke("tmpComboPack3", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
				break;
			case "com.ellebex.taporcs.combopack4":
				Invoke("tmpComboPack4", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
				break;
			case "com.ellebex.taporcs.combopack5":
				Invoke("tmpComboPack5", 0.1f);
				SingletonMono<PopupManager>.instance.mPopUpComboPackManager.ButtonClose();
				break;

        }

		// Counted for every completed purchase, whatever the product.
		Singleton<TrophyManager>.instance.AddTrophyRecord("BUY_IAP", 1);
	}

	/// <summary>
	/// Grants comboPack[0]: rain gold of ValuePerGold, then fixed gold of ValueFixGold times
	/// ValuePerFixGold (for example 5 × 1000 = 5000), then diamonds and relics.
	/// </summary>
	public void tmpStarterPack()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[0].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[0].ValueFixGold* SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[0].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[0].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[0].ValueRelic);
	}
	/// <summary>
	/// Same grant from comboPack[1]. tmpComboPack2 to tmpComboPack5 read indices 2 to 5, so
	/// comboPack needs at least six entries.
	/// </summary>
	public void tmpComboPack1()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[1].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[1].ValueFixGold * SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[1].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[1].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[1].ValueRelic);
	}
	public void tmpComboPack2()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[2].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[2].ValueFixGold * SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[2].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[2].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[2].ValueRelic);
	}
	public void tmpComboPack3()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[3].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[3].ValueFixGold * SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[3].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[3].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[3].ValueRelic);
	}
	public void tmpComboPack4()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[4].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[4].ValueFixGold * SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[4].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[4].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[4].ValueRelic);
	}
	public void tmpComboPack5()
	{
		SingletonMono<GoldManager>.instance.AddRainGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[5].ValuePerGold);
		SingletonMono<GoldManager>.instance.AddGold(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[5].ValueFixGold * SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[5].ValuePerFixGold);
		SingletonMono<GoldManager>.instance.AddDiamond(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[5].ValueDiamond);
		SingletonMono<GoldManager>.instance.AddRelic(SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[5].ValueRelic);
	}


	
	private void onCancelled(PurchasableItem item)
	{
		Debug.Log ("Purchase canceled: "+ item.Id);
	}
	
	/// <summary>
	/// Refunds are only logged, and rewards already granted stay in place.
	/// </summary>
	private void onRefunded(PurchasableItem item)
	{
		Debug.Log ("Purchase onRefunded: "+item.Id);
	}
	
	void Update()
	{
		if(countFrameDelay_onFailed == Time.frameCount)
		{
		}
	}

}
