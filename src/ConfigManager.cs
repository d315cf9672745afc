/*
 * Parses tab-separated tables under Resources/Config into record lists. ConfigManager is a lazily
 * made singleton whose field initializers build both tables, and each table parses its file in its
 * own initializer. The first use of ConfigManager.instance therefore reads both files, and a
 * missing file or a bad row fails right there.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GFramework;

/// <summary>
/// The game's tables, read from Resources/Config when first used.
/// </summary>
public class ConfigManager : Singleton<ConfigManager> {
	public ConfigDiamonds configDiamonds = new ConfigDiamonds();
	public ConfigTrophy configTrophy = new ConfigTrophy();

	/// <summary>
	/// The rows of a tab-separated table, its header line left out.
	/// </summary>
	public static string[][] ReadTable(string name){
		return Resources.Load<TextAsset>("Config/" + name).text.Split('\n').Skip(1)
			.Where(line => line.Trim() != "").Select(line => line.TrimEnd('\r').Split('\t')).ToArray();
	}
}

public class ConfigDiamondsRecord {
	public int Diamonds;
}

public class ConfigDiamonds {
	List<ConfigDiamondsRecord> mRecords = ConfigManager.ReadTable("Diamonds")
		.Select(row => new ConfigDiamondsRecord { Diamonds = int.Parse(row[0]) }).ToList();

	public ConfigDiamondsRecord GetConfigDiamonds(int index){
		return mRecords[index];
	}
}

public class ConfigTrophyRecord {
	public string TYPE_TROPHY;
	public string NAME;
	public string AVATAR;
	public string MISSION;
	public string REWARD;
}

public class ConfigTrophy {
	List<ConfigTrophyRecord> mRecords = ConfigManager.ReadTable("Trophy")
		.Select(row => new ConfigTrophyRecord { TYPE_TROPHY = row[0], NAME = row[1], AVATAR = row[2], MISSION = row[3], REWARD = row[4] }).ToList();

	public List<ConfigTrophyRecord> GetConfigTrophy(){
		return mRecords;
	}
}
