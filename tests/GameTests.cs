/*
 * Plays the game through xUnit: each test loads a fresh scene, advances simulated time in
 * 1/30-second frames, presses UI buttons by object name and checks singleton state, scene objects
 * and captured console output. The constructor points Console at a per-instance StringWriter and
 * calls NewScene, which clears the engine, nulls four manager singletons and resets the store
 * hooks before loading. Console output and these statics are process-wide, so the assembly
 * attribute turns off parallel runs. Most tests first wait 0.1 s so that scene start-up frames
 * have run before they act.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GFramework;
using Unibill;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the game from a new scene, as the example loads it.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with an empty log unless it
	/// clears the log itself.
	/// </summary>
	StringWriter mLog = new StringWriter();

	public GameTests () {
		Console.SetOut(mLog);
		NewScene();
	}

	/// <summary>
	/// Also called partway through a test to simulate a restart. After this, purchases are refused
	/// until a test sets acceptPurchases, and the button state starts at the badge.
	/// </summary>
	static void NewScene () {
		Engine.Clear();
		Singleton<SaveGameManager>.instance = null;
		Singleton<ConfigManager>.instance = null;
		Singleton<TrophyManager>.instance = null;
		Singleton<VeteranManager>.instance = null;
		Unibiller.onPurchaseComplete = null;
		Unibiller.onPurchaseFailed = null;
		Unibiller.acceptPurchases = false;
		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.GiftizButtonBadge;
		Scene.Load();
	}

	/// <summary>
	/// The frame count is seconds times 30, rounded: for example, 0.1 gives 3 frames and 2.5 gives
	/// 75.
	/// </summary>
	static void Wait (float seconds) {
		for (int i = 0; i < Math.Round(seconds * 30); i++) Engine.Frame(1f / 30);
	}

	/// <summary>
	/// Invokes the click listeners directly. The name must match a scene object, or the
	/// GetComponent call fails on the null result.
	/// </summary>
	static void Press (string name) {
		GameObject.Find(name).GetComponent<Button>().onClick.Invoke();
	}

	static GoldManager Gold { get { return SingletonMono<GoldManager>.instance; } }

	[Fact]
	public void RewardedVideoPlaysOnTheFirstReadyNetwork () {
		Wait(0.1f);
		AdsManager ads = SingletonMono<AdsManager>.instance;
		List<bool> heard = new List<bool>();
		// The first call is expected to open the UnityAds video and the second the AdColony one.
		// After that no network is ready.
		ads.PlayeVideo(heard.Add);
		Assert.NotNull(GameObject.Find("UnityAdsVideo"));
		Assert.Null(GameObject.Find("AdColonyVideo"));
		ads.PlayeVideo(heard.Add);
		Assert.NotNull(GameObject.Find("AdColonyVideo"));
		Assert.False(ads.IsReadyVideo());
		ads.PlayeVideo(heard.Add);
		// The third call only logs. None of the callbacks fire during these calls. Both arrive as
		// true after 0.1 s more, when readiness returns.
		Assert.Contains("Nothing Ads Available", mLog.ToString());
		Assert.Empty(heard);
		Wait(0.1f);
		Assert.Equal(new[] { true, true }, heard);
		Assert.True(ads.IsReadyVideo());
	}

	[Fact]
	public void PurchasesAreRefusedUnpaidAndGrantedWhenPaid () {
		Wait(0.1f);
		Press("Buy0");
		Assert.Contains("Purchase failed: com.ellebex.taporcs.002paydiamonds.1", mLog.ToString());
		Assert.Equal(0, Gold.diamonds);
		// Trophy records only count after the tutorial ends, as TrophiesCountClaimAndRestore
		// shows. This press lets the BUY_IAP record below reach 2.
		Press("TutorialDone");
		Unibiller.acceptPurchases = true;
		Press("Buy0");
		Assert.Equal(100 + 20, Gold.diamonds);
		Assert.Equal(5000, Gold.gold);
		Assert.Null(GameObject.Find("FirstPurchase"));
		Press("Buy1");
		Assert.Equal(120 + 55, Gold.diamonds);
		// The trophy fields after the name read as count, level reached and levels claimed, as the
		// trophy tests bear out.
		Assert.StartsWith("BUY_IAP-2-2-0", Singleton<TrophyManager>.instance.GetSaveString());
		Press("Buy6");
		Assert.Equal(0, Gold.relics);
		// The Buy6 relic is not granted at the press. It is granted during these 6 frames,
		// together with 50 diamonds.
		Wait(0.2f);
		Assert.Equal(1, Gold.relics);
		Assert.Equal(175 + 50, Gold.diamonds);
	}

	[Fact]
	public void PaymentTurnsOffWithoutItsInventory () {
		// The scene was already loaded in the constructor, so the payment setup that reads this
		// file is expected during these first frames. The finally block restores the file even if
		// a frame throws, so later tests keep their inventory.
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", "unibillInventory.json.txt");
		File.Move(file, file + ".off");
		try {
			Wait(0.1f);
		} finally {
			File.Move(file + ".off", file);
		}
		Assert.Contains("Error: You must define your purchasable inventory", mLog.ToString());
		Assert.Null(SingletonMono<PaymentManager>.instance);
	}

	[Fact]
	public void TrophiesCountClaimAndRestore () {
		// The saved version matches the game's, so the saved trophy levels are kept and not
		// checked again.
		PlayerPrefs.SetString("TrophyDatas", "PRESTIGE-3-2-1");
		PlayerPrefs.SetString("GameVersion", Gameplay.sGameVersion);
		Wait(0.1f);
		TrophyManager trophies = Singleton<TrophyManager>.instance;
		Assert.NotNull(GameObject.Find("TrophyReward1"));
		Assert.Equal(3, SingletonMono<Gameplay>.instance.NumPrestige);
		// Records added before the tutorial ends stay at zero, and an unknown name is ignored. The
		// BUY_IAP row still appears, ahead of PRESTIGE.
		trophies.AddTrophyRecord("BUY_IAP", 5);
		trophies.AddTrophyRecord("UNKNOWN", 5);
		Assert.Equal("BUY_IAP-0-0-0;PRESTIGE-3-2-1", trophies.GetSaveString());
		Press("TutorialDone");
		trophies.AddTrophyRecord("BUY_IAP", 5);
		Assert.Equal("BUY_IAP-5-3-0;PRESTIGE-3-2-1", trophies.GetSaveString());
		// Three levels pay 5, 10 and 20 diamonds. The fourth press finds nothing to claim.
		for (int i = 0; i < 4; i++) Press("TrophyReward0");
		Assert.Equal(5 + 10 + 20, Gold.diamonds);
		// Quit is expected to write TrophyDatas to prefs. After the restart the string must load
		// back unchanged.
		Engine.Quit();
		string saved = PlayerPrefs.GetString("TrophyDatas");
		Assert.Equal("BUY_IAP-5-3-3;PRESTIGE-3-2-1", saved);
		NewScene();
		// The prefs are set again after NewScene, before the frames that load the trophies.
		PlayerPrefs.SetString("TrophyDatas", saved);
		Wait(0.1f);
		Assert.Equal(saved, Singleton<TrophyManager>.instance.GetSaveString());
	}

	[Fact]
	public void MusicStartsAtTheSavedLevelsAndCycles () {
		PlayerPrefs.SetInt("SoundMusic", 1);
		Wait(1.9f);
		Assert.True(SoundManager.mutedMusic);
		Wait(0.2f);
		Text music = GameObject.Find("MusicLabel").GetComponent<Text>();
		Assert.Equal("Music: Slow", music.text);
		Assert.Equal(0.2f, SoundManager.volumeMusic);
		Assert.Equal("SFX: High", GameObject.Find("SFXLabel").GetComponent<Text>().text);
		// Each press steps Slow, Mid, High, Off at volumes 0.2, 0.5 and 1. Off mutes the music and
		// saves 0. SFX starts at High, and one press turns it off.
		Press("Music");
		Assert.Equal("Music: Mid", music.text);
		Assert.Equal(0.5f, SoundManager.volumeMusic);
		Press("Music");
		Assert.Equal("Music: High", music.text);
		Assert.Equal(1f, SoundManager.volumeMusic);
		Press("Music");
		Assert.Equal("Music: Off", music.text);
		Assert.True(SoundManager.mutedMusic);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundMusic", -1));
		Press("SFX");
		Assert.Equal("SFX: Off", GameObject.Find("SFXLabel").GetComponent<Text>().text);
		Assert.True(SoundManager.mutedSFX);
	}

	[Fact]
	public void FpsShowsTheFramesOfTheLastSecond () {
		// 75 frames give more than one full second of frames for the counter.
		Wait(2.5f);
		Assert.Contains("FPS :31", GUI.labels);
	}

	[Fact]
	public void ChestOpensRewardsAndGoesASecondAfterTheLastHit () {
		Wait(0.1f);
		GameObject chest = GameObject.Find("Treasure");
		// The message is sent straight to the chest. The reward is 500 gold or 2 diamonds, so the
		// assertion accepts either.
		chest.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.Equal("treasure_open", chest.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Gold.gold == 500 || Gold.diamonds == 2);
		Wait(0.5f);
		// This second hit restarts the one-second timer. The chest is still there 0.7 s later,
		// which is 1.2 s after the first hit, and it is gone 1.1 s after this hit.
		chest.SendMessage("OnCollisionEnter2D", new Collision2D());
		Wait(0.7f);
		Assert.NotNull(GameObject.Find("Treasure"));
		Wait(0.4f);
		Assert.Null(GameObject.Find("Treasure"));

		NewScene();
		chest = GameObject.Find("Treasure");
		// The flag is set before the first hit, so opening shows the other sprite.
		chest.GetComponent<TreasureController>().IsHalloweenEvent = true;
		chest.SendMessage("OnCollisionEnter2D", new Collision2D());
		Assert.Equal("treasure_halloween", chest.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void TutorialEndFadesTheBackgroundAndMovesOn () {
		Wait(0.1f);
		Press("TutorialDone");
		Image bgFade = SingletonMono<Gameplay>.instance.mBGFadeTutorial;
		// The fade is active at once and part-transparent after 0.3 s. By 0.6 s both it and the
		// story are removed, the map is 2 and the save flag is set.
		Assert.True(bgFade.gameObject.activeSelf);
		Wait(0.3f);
		Assert.InRange(bgFade.color.a, 0.01f, 0.99f);
		Assert.NotNull(GameObject.Find("BGFadeTutorial"));
		Wait(0.3f);
		Assert.Null(GameObject.Find("BGFadeTutorial"));
		Assert.Null(GameObject.Find("TutorialStory"));
		Assert.Equal(2, SingletonMono<Gameplay>.instance.mCurrentMap);
		Assert.True(Singleton<SaveGameManager>.instance.mSGDoneTutorial);
	}

	[Fact]
	public void VeteransDayShowsTheEventAndDoublesDiamondPacks () {
		Wait(0.1f);
		Unibiller.acceptPurchases = true;
		// Init is called directly with purchases accepted. While the event is shown, Buy1 pays 2 ×
		// 55 on top of the 100 base. After DisableEventVeteran it pays 55.
		Singleton<VeteranManager>.instance.Init();
		Assert.NotNull(GameObject.Find("EventVeteran"));
		Assert.NotNull(GameObject.Find("EventBanner"));
		Assert.NotNull(GameObject.Find("Deal"));
		Press("Buy1");
		Assert.Equal(100 + 2 * 55, Gold.diamonds);
		Singleton<VeteranManager>.instance.DisableEventVeteran();
		Assert.Null(GameObject.Find("EventVeteran"));
		Assert.Null(GameObject.Find("EventBanner"));
		Assert.Null(GameObject.Find("Deal"));
		Press("Buy1");
		Assert.Equal(210 + 55, Gold.diamonds);
	}

	[Fact]
	public void GiftizButtonFollowsTheStateAndClearsTheBadge () {
		Wait(0.1f);
		Image button = GameObject.Find("Giftiz").GetComponent<Image>();
		Assert.Equal("giftiz_badge", button.sprite.name);
		// With updates off, changing the state leaves the badge sprite. Turning updates on applies
		// the warning. After the press, one more wait shows the naked sprite.
		SingletonMono<CanvasManager>.instance.isShowUpdateGiftiz = false;
		GiftizBinding.giftizButtonState = GiftizBinding.GiftizButtonState.GiftizButtonWarning;
		Wait(0.1f);
		Assert.Equal("giftiz_badge", button.sprite.name);
		SingletonMono<CanvasManager>.instance.isShowUpdateGiftiz = true;
		Wait(0.1f);
		Assert.Equal("giftiz_warning", button.sprite.name);
		Press("Giftiz");
		Assert.Contains("Giftiz opened", mLog.ToString());
		Wait(0.1f);
		Assert.Equal("giftiz_naked", button.sprite.name);
	}

	[Fact]
	public void TapPlaysAttackAndHurtThenIdle () {
		Wait(0.1f);
		// Clearing the log keeps only the animation lines from the two taps. Taps 0.1 s apart are
		// expected to give attack_2, then attack_3, each followed by hurt. Only 0.6 s later does
		// each character log idle exactly once.
		mLog.GetStringBuilder().Clear();
		Engine.Click();
		Wait(0.1f);
		Engine.Click();
		Wait(0.5f);
		Assert.Equal(new[] { "Hero: attack_2", "Enemy: hurt", "Hero: attack_3", "Enemy: hurt" }, mLog.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		Wait(0.6f);
		Assert.Single(mLog.ToString().Split(Environment.NewLine), line => line == "Hero: idle");
		Assert.Single(mLog.ToString().Split(Environment.NewLine), line => line == "Enemy: idle");
	}

	[Theory]
	[InlineData("Buy7", 1)]
	[InlineData("Buy10", 4)]
	[InlineData("Buy11", 5)]
	public void ComboPackGrantsItsOwnPack (string button, int pack) {
		Wait(0.1f);
		Unibiller.acceptPurchases = true;
		// Buy0 is bought first and its grants become the baseline. Gold is then compared to
		// ValuePerGold × goldPerRain + ValueFixGold × ValuePerFixGold. Relics are compared as a
		// total, since none existed before.
		Press("Buy0");
		long gold = Gold.gold;
		int diamonds = Gold.diamonds;
		Press(button);
		Wait(0.2f);
		ComboPack expected = SingletonMono<PopupManager>.instance.mPopUpComboPackManager.comboPack[pack];
		Assert.Equal(gold + expected.ValuePerGold * Gold.goldPerRain + expected.ValueFixGold * expected.ValuePerFixGold, Gold.gold);
		Assert.Equal(diamonds + expected.ValueDiamond, Gold.diamonds);
		Assert.Equal(expected.ValueRelic, Gold.relics);
	}

	[Fact]
	public void TrophyRowWritesCompactValuesAndStopsAtTheLastLevel () {
		Wait(0.1f);
		Press("TutorialDone");
		Singleton<TrophyManager>.instance.AddTrophyRecord("BUY_IAP", 1234);
		UIPopUpInfoTrophiesElement row = GameObject.Find("TrophyRow0").GetComponent<UIPopUpInfoTrophiesElement>();
		// 1234 shows as 1.23K against the target of 50. The count text is inactive and all the
		// stars are lit.
		Assert.Equal("1.23K/50", row.mCurrentValueTxt.text);
		Assert.False(row.mCurrentValueTxt.gameObject.activeSelf);
		Assert.Equal("Buy 50 packs", row.mTrophyNameTxt.text);
		Assert.All(row.mStarList, star => Assert.True(star.activeSelf));
		// Six levels pay 5 up to 160, doubling each time. The seventh press adds nothing, and the
		// reward text stays at 160.
		for (int i = 0; i < 7; i++) Press("TrophyReward0");
		Assert.Equal(5 + 10 + 20 + 40 + 80 + 160, Gold.diamonds);
		Assert.Equal("160", row.mDiamondRewardTxt.text);
	}

	[Theory]
	[InlineData("0.9", "BUY_IAP-7-3-0", true)]
	[InlineData("1.0", "BUY_IAP-7-1-0", false)]
	public void TrophiesAreCheckedAgainWhenTheGameVersionChanged (string savedVersion, string expected, bool thirdStar) {
		PlayerPrefs.SetString("TrophyDatas", "BUY_IAP-7-1-0");
		PlayerPrefs.SetString("GameVersion", savedVersion);
		Wait(0.1f);
		// With a saved version of 0.9, the stored level 1 is raised to 3 for the value 7 and the
		// third star lights. With 1.0 the row stays as saved.
		Assert.StartsWith(expected, Singleton<TrophyManager>.instance.GetSaveString());
		Assert.Equal(thirdStar, GameObject.Find("TrophyRow0").GetComponent<UIPopUpInfoTrophiesElement>().mStarList[2].activeSelf);
	}
}
