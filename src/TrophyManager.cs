/*
 * Builds one TropyData per configured trophy, restores its progress from the saved string, and
 * attaches a UI row to each. Progress arrives through AddTrophyRecord or SetTrophyRecord, which
 * level the trophy up through CheckTrophy and refresh its row and the shared new-reward icon.
 * GetSaveString writes the format that Init parses, so the two must stay in step.
 */
using UnityEngine;
using System.Collections.Generic;
using GFramework;
using System;

public class TrophyManager : Singleton<TrophyManager> {
	Dictionary<string,TropyData> m_trophyRecords = new Dictionary<string, TropyData>();
	public PopUpInfoTrophies mPopupUI;

	public void Init(){

		mPopupUI = SingletonMono<PopupManager>.instance.mPopUpInfoTrophies;
		List<ConfigTrophyRecord> lst = Singleton<ConfigManager>.instance.configTrophy.GetConfigTrophy();
		// Entries are split on ';' and fields on '-', keyed by trophy type; for example
		// "PRESTIGE-12-2-1" restores value 12, level 2 and 1 claimed reward. A type repeated in
		// the string makes Add throw.
		string[] savedata = Singleton<SaveGameManager>.instance.mSGTrophyDatas.Split(';');
		Dictionary < string, string> savedataDic = new Dictionary<string, string> ();
		foreach (string sData in savedata) {
			savedataDic.Add (sData.Split ('-') [0], sData);
		}
		for(int i=0;i<lst.Count;i++){
			var record = lst[i];
			TropyData d = new TropyData(record.MISSION,record.REWARD,record.NAME,record.AVATAR);
			if(savedataDic.ContainsKey(record.TYPE_TROPHY)){
				string sData = savedataDic[record.TYPE_TROPHY];
				d.mCurrentValue = long.Parse(sData.Split('-')[1]);
				d.mCurrentLvl = int.Parse(sData.Split('-')[2]);
				d.mCurrentReward = int.Parse(sData.Split('-')[3]);

				// NumPrestige is taken from the trophy value only while it still holds -1.
				if (record.TYPE_TROPHY == "PRESTIGE" && SingletonMono<Gameplay>.instance.NumPrestige == -1) {
					SingletonMono<Gameplay>.instance.NumPrestige = (int)d.mCurrentValue;
				}
			}
			m_trophyRecords.Add(record.TYPE_TROPHY,d);

			AddTrophyType(record.TYPE_TROPHY);

			UpdateUI(record.TYPE_TROPHY);
		}
		// After a version change, saved values are rechecked against the current targets, so
		// levels earned under new thresholds are granted.
		if (Gameplay.sGameVersion != Singleton<SaveGameManager>.instance.mSGGameVersion) {
			foreach (KeyValuePair<string, TropyData> pair in m_trophyRecords) {
				CheckTrophy (pair.Key);
				UpdateUI (pair.Key);
			}
		}
	}

	public string GetSaveString(){
		string data = string.Empty;
		bool isFirst = true;
		foreach(KeyValuePair<string,TropyData> pair in m_trophyRecords){
			if(!isFirst) data += ';';
			isFirst = false;
			data+= pair.Key+'-'+pair.Value.GetSaveString();
		}
		return data;
	}

	void AddTrophyType(string type){
		m_trophyRecords[type].mTrophyUI = mPopupUI.AddItemTrophy();
		m_trophyRecords[type].InitUI();
	}

	public int GetNumTrophy(){
		return m_trophyRecords.Count;
	}

	public void AddTrophyRecord(string type, int addValue){
		// Updates are ignored for unknown types and until the tutorial is done.
		if(!m_trophyRecords.ContainsKey(type)||!Singleton<SaveGameManager>.instance.mSGDoneTutorial) return;
		m_trophyRecords[type].mCurrentValue += addValue;
		CheckTrophy(type);
		UpdateUI(type);
	}

	public void SetTrophyRecord(string type, int setValue){
		if(!m_trophyRecords.ContainsKey(type)||!Singleton<SaveGameManager>.instance.mSGDoneTutorial) return;
		m_trophyRecords[type].mCurrentValue = setValue;
		CheckTrophy(type);
		UpdateUI(type);
	}

	/// <summary>
	/// Recurses once per level gained: with targets 10, 50, 100 and value 60 at level 0, it climbs
	/// to level 2 and stops. CanIncrLvl is tested first, so the target array is never indexed at
	/// level 6.
	/// </summary>
	void CheckTrophy(string type){
		if(m_trophyRecords[type].CanIncrLvl()&&m_trophyRecords[type].mCurrentValue >= m_trophyRecords[type].mTargetValue[m_trophyRecords[type].mCurrentLvl]){
			m_trophyRecords[type].IncreLvl();
			CheckTrophy(type);
		}
	}

	public void UpdateUI(string type){
		m_trophyRecords[type].UpdateUI();
		mPopupUI.mNewIcon.SetActive(Singleton<TrophyManager>.instance.HaveTrophyReward());
	}

	public void UpdateNewIconUI(){
		mPopupUI.mNewIcon.SetActive(Singleton<TrophyManager>.instance.HaveTrophyReward());
	}

	public bool HaveTrophyReward(){
		foreach(KeyValuePair<string,TropyData> pair in m_trophyRecords){
			if(pair.Value.HaveTrophyReward()){
				return true;
			}
		}
		return false;
	}
}
