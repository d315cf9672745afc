/*
 * Builds the scene by hand before any frame runs: each object is made with a name that Find
 * matches and show prints, its components are added, the fields they read are set, and the buttons
 * are wired last. AddComponent sends Awake at once, but Start comes only with the first
 * Engine.Frame, so every field assigned here is in place before any Start. Objects set inactive
 * here are hidden from GameObject.Find and FindObjectOfType, and so from the singleton lookups,
 * until something activates them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// The game's scene, built as Unity loads it: its objects, their inspector fields and its buttons.
/// </summary>
public static class Scene {

	public static void Load () {
		Image bgFade = new GameObject("BGFadeTutorial").AddComponent<Image>();
		// This object is inactive from the start, so Find, FindObjectOfType and the frame messages
		// all skip it; Gameplay reaches it only through mBGFadeTutorial.
		bgFade.gameObject.SetActive(false);
		new GameObject("Gameplay").AddComponent<Gameplay>().mBGFadeTutorial = bgFade;
		new GameObject("GoldManager").AddComponent<GoldManager>();

		PopupManager popups = new GameObject("PopupManager").AddComponent<PopupManager>();
		popups.popUpFirstPurchasePack = new GameObject("PopUpFirstPurchasePack").AddComponent<PopUpFirstPurchasePack>();
		popups.mPopUpComboPackManager = new GameObject("PopUpComboPack").AddComponent<PopUpComboPackManager>();
		popups.mPopUpComboPackManager.mStarterPackPanel = new GameObject("StarterPackPanel");
		// Fills all six slots the pack array holds; for i = 2 this gives ValuePerGold 30,
		// ValueFixGold 3, ValueDiamond 150 and ValueRelic 3, and every pack gets ValuePerFixGold
		// 1000.
		for (int i = 0; i < 6; i++)
			popups.mPopUpComboPackManager.comboPack[i] = new ComboPack { ValuePerGold = 10 * (i + 1), ValueFixGold = i + 1, ValuePerFixGold = 1000, ValueDiamond = 50 * (i + 1), ValueRelic = i + 1 };
		popups.mPopUpInfoTrophies = new GameObject("PopUpInfoTrophies").AddComponent<PopUpInfoTrophies>();
		popups.mPopUpInfoTrophies.mNewIcon = new GameObject("TrophyNewIcon");

		CanvasManager canvas = new GameObject("CanvasManager").AddComponent<CanvasManager>();
		canvas.ButtonFistPurchase = NewButton("FirstPurchase", null);
		canvas.mHalloweenBtn = NewButton("EventVeteran", null);
		canvas.mHalloweenBtn.gameObject.SetActive(false);
		canvas.mUIDiamondTab = new GameObject("DiamondTab").AddComponent<UIDiamondTab>();
		canvas.mUIDiamondTab.mEventBanner = new GameObject("EventBanner");
		canvas.mUIDiamondTab.mEventBanner.SetActive(false);
		canvas.mDealBtn = NewButton("Deal", null).gameObject;
		canvas.mDealBtn.SetActive(false);
		canvas.isShowUpdateGiftiz = true;

		AdsManager ads = new GameObject("AdsManager").AddComponent<AdsManager>();
		PaymentManager payment = new GameObject("PaymentManager").AddComponent<PaymentManager>();
		TOSoundManager sound = new GameObject("TOSoundManager").AddComponent<TOSoundManager>();
		sound.musicSound = new AudioClip { name = "music" };
		sound.txtSoundMusic = new GameObject("MusicLabel").AddComponent<Text>();
		sound.txtSFX = new GameObject("SFXLabel").AddComponent<Text>();
		new GameObject("FairyManager").AddComponent<FairyManager>();
		new GameObject("FPS").AddComponent<Show_FPS>().textStyle = new GUIStyle();

		GameObject treasure = new GameObject("Treasure");
		treasure.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "treasure_closed" };
		TreasureController chest = treasure.AddComponent<TreasureController>();
		chest.mOpenTreasureSpr = new Sprite { name = "treasure_open" };
		chest.mHalloweenSpr = new Sprite { name = "treasure_halloween" };

		TutorialStory tutorial = new GameObject("TutorialStory").AddComponent<TutorialStory>();

		TestGiftiz giftiz = new GameObject("TestGiftiz").AddComponent<TestGiftiz>();
		giftiz.buttonGiftiz = NewButton("Giftiz", giftiz.ClickButtonGift).gameObject;
		// The Image goes on the button's own object, so show prints the Giftiz button together
		// with whatever sprite is set on that Image.
		giftiz.BgButton = giftiz.buttonGiftiz.AddComponent<Image>();
		giftiz.m_textureInvisible = new Sprite { name = "giftiz_invisible" };
		giftiz.m_textureNaked = new Sprite { name = "giftiz_naked" };
		giftiz.m_textureBadge = new Sprite { name = "giftiz_badge" };
		giftiz.m_textureWarning = new Sprite { name = "giftiz_warning" };

		GameObject hero = new GameObject("Hero");
		hero.AddComponent<SkeletonAnimation>();
		hero.AddComponent<TestMC>();
		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<SkeletonAnimation>();
		enemy.AddComponent<TestEnemy>();

		NewButton("Music", sound.ChangeSoundMusic);
		NewButton("SFX", sound.ChangeSoundSFX);
		// The loop variable is copied into a local so that each listener keeps its own number:
		// Buy0 passes "0", Buy1 passes "1", and so on for every purchase id.
		for (int i = 0; i < PaymentManager.PurchaseItemsID.Length; i++) {
			string index = i.ToString();
			NewButton("Buy" + index, () => payment.BtnpurchaseItemClick(index));
		}
		NewButton("Video", () => ads.PlayeVideo(isFinished => Debug.Log("Video watched: " + isFinished)));
		NewButton("TutorialDone", tutorial.OnDoneTutorial);
	}

	/// <summary>
	/// With a null handler the button gets no listener here, so pressing FirstPurchase does
	/// nothing.
	/// </summary>
	static Button NewButton (string name, Action onClick) {
		Button button = new GameObject(name).AddComponent<Button>();
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}
}
