/*
 * Finishes a level for the player. end_lvl reads the level name, expected as "level N", from
 * PlayerPrefs and fetches the timer. It then stores the run time, the per-level best coin and
 * rubis counts, the totals and the record time. It also reports achievements and the leaderboard
 * score through Social, advances the unlocked level and spawns an ending prefab. lvl_name and text
 * are set only inside end_lvl, so highertime and the other helpers depend on end_lvl having run
 * first.
 */
using System;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ending_player : MonoBehaviour
{
	#region variable
	/// <summary>
	/// Entry N-1 is the leaderboard id for level N; with 100 entries, a level number outside 1 to
	/// 100 throws when indexed.
	/// </summary>
	private String[] scoretab = {"LEADERBOARD_ID_LEVEL_1","LEADERBOARD_ID_LEVEL_2","LEADERBOARD_ID_LEVEL_3","LEADERBOARD_ID_LEVEL_4","LEADERBOARD_ID_LEVEL_5",
		"LEADERBOARD_ID_LEVEL_6","LEADERBOARD_ID_LEVEL_7","LEADERBOARD_ID_LEVEL_8","LEADERBOARD_ID_LEVEL_9","LEADERBOARD_ID_LEVEL_10","LEADERBOARD_ID_LEVEL_11",
		"LEADERBOARD_ID_LEVEL_12","LEADERBOARD_ID_LEVEL_13","LEADERBOARD_ID_LEVEL_14","LEADERBOARD_ID_LEVEL_15","LEADERBOARD_ID_LEVEL_16","LEADERBOARD_ID_LEVEL_17",
		"LEADERBOARD_ID_LEVEL_18","LEADERBOARD_ID_LEVEL_19","LEADERBOARD_ID_LEVEL_20","LEADERBOARD_ID_LEVEL_21","LEADERBOARD_ID_LEVEL_22","LEADERBOARD_ID_LEVEL_23",
		"LEADERBOARD_ID_LEVEL_24","LEADERBOARD_ID_LEVEL_25","LEADERBOARD_ID_LEVEL_26","LEADERBOARD_ID_LEVEL_27","LEADERBOARD_ID_LEVEL_28","LEADERBOARD_ID_LEVEL_29",
		"LEADERBOARD_ID_LEVEL_30","LEADERBOARD_ID_LEVEL_31","LEADERBOARD_ID_LEVEL_32","LEADERBOARD_ID_LEVEL_33","LEADERBOARD_ID_LEVEL_34","LEADERBOARD_ID_LEVEL_35",
		"LEADERBOARD_ID_LEVEL_36","LEADERBOARD_ID_LEVEL_37","LEADERBOARD_ID_LEVEL_38","LEADERBOARD_ID_LEVEL_39","LEADERBOARD_ID_LEVEL_40","LEADERBOARD_ID_LEVEL_41",
		"LEADERBOARD_ID_LEVEL_42","LEADERBOARD_ID_LEVEL_43","LEADERBOARD_ID_LEVEL_44","LEADERBOARD_ID_LEVEL_45","LEADERBOARD_ID_LEVEL_46","LEADERBOARD_ID_LEVEL_47",
		"LEADERBOARD_ID_LEVEL_48","LEADERBOARD_ID_LEVEL_49","LEADERBOARD_ID_LEVEL_50","LEADERBOARD_ID_LEVEL_51","LEADERBOARD_ID_LEVEL_52","LEADERBOARD_ID_LEVEL_53",
		"LEADERBOARD_ID_LEVEL_54","LEADERBOARD_ID_LEVEL_55","LEADERBOARD_ID_LEVEL_56","LEADERBOARD_ID_LEVEL_57","LEADERBOARD_ID_LEVEL_58","LEADERBOARD_ID_LEVEL_59",
		"LEADERBOARD_ID_LEVEL_60","LEADERBOARD_ID_LEVEL_61","LEADERBOARD_ID_LEVEL_62","LEADERBOARD_ID_LEVEL_63","LEADERBOARD_ID_LEVEL_64","LEADERBOARD_ID_LEVEL_65",
		"LEADERBOARD_ID_LEVEL_66","LEADERBOARD_ID_LEVEL_67","LEADERBOARD_ID_LEVEL_68","LEADERBOARD_ID_LEVEL_69","LEADERBOARD_ID_LEVEL_70","LEADERBOARD_ID_LEVEL_71",
		"LEADERBOARD_ID_LEVEL_72","LEADERBOARD_ID_LEVEL_73","LEADERBOARD_ID_LEVEL_74","LEADERBOARD_ID_LEVEL_75","LEADERBOARD_ID_LEVEL_76","LEADERBOARD_ID_LEVEL_77",
		"LEADERBOARD_ID_LEVEL_78","LEADERBOARD_ID_LEVEL_79","LEADERBOARD_ID_LEVEL_80","LEADERBOARD_ID_LEVEL_81","LEADERBOARD_ID_LEVEL_82","LEADERBOARD_ID_LEVEL_83",
		"LEADERBOARD_ID_LEVEL_84","LEADERBOARD_ID_LEVEL_85","LEADERBOARD_ID_LEVEL_86","LEADERBOARD_ID_LEVEL_87","LEADERBOARD_ID_LEVEL_88","LEADERBOARD_ID_LEVEL_89",
		"LEADERBOARD_ID_LEVEL_90","LEADERBOARD_ID_LEVEL_91","LEADERBOARD_ID_LEVEL_92","LEADERBOARD_ID_LEVEL_93","LEADERBOARD_ID_LEVEL_94","LEADERBOARD_ID_LEVEL_95",
		"LEADERBOARD_ID_LEVEL_96","LEADERBOARD_ID_LEVEL_97","LEADERBOARD_ID_LEVEL_98","LEADERBOARD_ID_LEVEL_99","LEADERBOARD_ID_LEVEL_100"};

	private String lvl_name;
	/// <summary>
	/// Level name split on spaces; memo[1] is parsed as the level number.
	/// </summary>
	private String[] memo;
	private timer text;

	#endregion

	#region achievement
	/// <summary>
	/// Compares the run to the stored record field by field: minutes, then centieme, then millieme.
	/// For example, a record of 1, 20, 5 against a run of 1, 20, 3 returns true, because minutes
	/// and centieme tie and 3 &lt; 5. With no record, it returns true.
	/// </summary>
	private bool highertime()
	{
		if (!PlayerPrefs.HasKey(lvl_name + "Recordminute") || text.get_minute() < PlayerPrefs.GetInt(lvl_name + "Recordminute"))
			return true;
		else if (text.get_minute() == PlayerPrefs.GetInt(lvl_name + "Recordminute") && text.get_centieme() < PlayerPrefs.GetFloat(lvl_name + "Recordcentieme"))
			return true;
		else if (text.get_minute() == PlayerPrefs.GetInt(lvl_name + "Recordminute") && text.get_centieme() == PlayerPrefs.GetFloat(lvl_name + "Recordcentieme")
			&& text.get_millieme() < PlayerPrefs.GetFloat(lvl_name + "Recordmillieme"))
			return true;
		return false; 
	}

	/// <summary>
	/// Joins every digit in the string into one number, wherever the digits sit: "level 12" gives 1
	/// and then 12, while a name without digits gives 0.
	/// </summary>
	private int getnbr(String str)
	{
		int result = 0;
		for (int i = 0; i < str.Length; i++)
			if (str[i] >= '0' && str[i] <= '9')
				result = result * 10 + str[i] - '0';
		return result;
	}

	/// <summary>
	/// Replaces the sixth character with an underscore, so "level 4" becomes "level_4"; a name
	/// shorter than six characters throws.
	/// </summary>
	private string lvl_name_for_board()
	{
		StringBuilder sb = new StringBuilder(lvl_name);

		sb[5] = '_';
		return (sb.ToString());
	}

	/// <summary>
	/// Only levels 1, 4, 29, 49, 69, 84 and 100 report an achievement, each at 100 percent; the
	/// callbacks only print.
	/// </summary>
	private void do_achievement()
	{
		if (lvl_name == "level 1")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_1", 100, (bool sucess) =>
				{
					print("level 1 achieve");
				});
		else if (lvl_name == "level 4")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_4", 100, (bool sucess) =>
				{
					print("level 4 achieve");
				});
		else if (lvl_name == "level 29")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_29", 100, (bool sucess) =>
				{
					print("level 29 achieve");
				});
		else if (lvl_name == "level 49")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_49", 100, (bool sucess) =>
				{
					print("level 49 achieve");
				});
		else if (lvl_name == "level 69")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_69", 100, (bool sucess) =>
				{
					print("level 69 achieve");
				});
		else if (lvl_name == "level 84")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_84", 100, (bool sucess) =>
				{
					print("level 84 achieve");
				});
		else if (lvl_name == "level 100")
			Social.ReportProgress("ACHIEVEMENT_ID_LEVEL_100", 100, (bool sucess) =>
				{
					print("level 100 achieve");
				});
	}

	private void check_achievement()
	{
		// Every step reached is reported, so a total that jumps past 30, 100, 250 or 600 in one
		// level still reports that step.
		if (PlayerPrefs.GetInt("All_rubis") >= 30)
			Social.ReportProgress("ACHIEVEMENT_ID_RUBIS_30", 100, (bool sucess) =>
				{
					print("rubis 30 achieve");
				});
		if (PlayerPrefs.GetInt("All_rubis") >= 100)
			Social.ReportProgress("ACHIEVEMENT_ID_RUBIS_100", 100, (bool sucess) =>
				{
					print("rubis 100 achieve");
				});
		if (PlayerPrefs.GetInt("All_rubis") >= 250)
			Social.ReportProgress("ACHIEVEMENT_ID_RUBIS_250", 100, (bool sucess) =>
				{
					print("rubis 250 achieve");
				});
		if (PlayerPrefs.GetInt("All_rubis") >= 600)
			Social.ReportProgress("ACHIEVEMENT_ID_RUBIS_600", 100, (bool sucess) =>
				{
					print("rubis 600 achieve");
				});
	}
	#endregion

	#region end propre au joueur
	public void end_lvl(GameObject col)
	{
		// Without an "ambient" object, nothing is saved or reported.
		if (!GameObject.Find("ambient"))
			return;
		GameObject.Find("ambient").GetComponent<AudioSource>().mute = true;
		lvl_name = PlayerPrefs.GetString("nameOfLevel");
		do_achievement();
		text = GameObject.Find("Timer").GetComponent<timer>();
		if (!PlayerPrefs.HasKey(lvl_name + "MAX_SCORE:"))
			PlayerPrefs.SetInt(lvl_name + "MAX_SCORE:", 0);
		// The last run's time is stored every time, separately from the record keys.
		PlayerPrefs.SetFloat(lvl_name + "millieme", text.get_millieme());
		PlayerPrefs.SetFloat(lvl_name + "centieme", text.get_centieme());
		PlayerPrefs.SetInt(lvl_name + "minute", text.get_minute());
		GameObject.Find("Main Camera").GetComponent<SaveAndLoad>().Saves();
		// All_coins keeps the sum of per-level bests by swapping out the old best for the new one.
		// For example, 50 - 10 + 14 = 54 when a level's best rises from 10 to 14; a lower count
		// changes neither key.
		if (!PlayerPrefs.HasKey(lvl_name + "coins_max_get") || GetComponent<item_map>().coins > PlayerPrefs.GetInt(lvl_name + "coins_max_get"))
		{
			PlayerPrefs.SetInt("All_coins", (PlayerPrefs.GetInt("All_coins") - (PlayerPrefs.HasKey(lvl_name + "coins_max_get") ?
				PlayerPrefs.GetInt(lvl_name + "coins_max_get") : 0)) + GetComponent<item_map>().coins);
			PlayerPrefs.SetInt(lvl_name + "coins_max_get", GetComponent<item_map>().coins);
		}
		// The same bookkeeping as for coins, applied to All_rubis with item_map.piece.
		if (!PlayerPrefs.HasKey(lvl_name + "rubis_max_get") || GetComponent<item_map>().piece > PlayerPrefs.GetInt(lvl_name + "rubis_max_get"))
		{
			PlayerPrefs.SetInt("All_rubis", (PlayerPrefs.GetInt("All_rubis") - (PlayerPrefs.HasKey(lvl_name + "rubis_max_get") ?
				PlayerPrefs.GetInt(lvl_name + "rubis_max_get") : 0)) + GetComponent<item_map>().piece);
			PlayerPrefs.SetInt(lvl_name + "rubis_max_get", GetComponent<item_map>().piece);
		}
		// The per-run piece and coin keys are cleared once the bests are stored.
		PlayerPrefs.DeleteKey(lvl_name + "piece:");
		PlayerPrefs.DeleteKey(lvl_name + "coins:");
		// Runs after All_rubis is updated, so the thresholds see this level's gain.
		check_achievement();
		// The best time is written only when this run is faster, so a slower run keeps the record.
		if (highertime())
		{
			PlayerPrefs.SetInt(lvl_name + "Recordminute", text.get_minute());
			PlayerPrefs.SetFloat(lvl_name + "Recordcentieme", text.get_centieme());
			PlayerPrefs.SetFloat(lvl_name + "Recordmillieme", text.get_millieme());
		}
		// Score = minute*60000 + centieme*1000 + millieme*10, with fractions cut off. For example,
		// 1, 20, 3 gives 60000 + 20000 + 30 = 80030, reported to the board picked by getnbr.
		Social.ReportScore(text.get_minute() * 60000L + (long)text.get_centieme() * 1000L + (long)text.get_millieme() * 10L, scoretab[getnbr(lvl_name) - 1],
			(bool HighScoreCheck) => print(HighScoreCheck ? "Reported score successfully" : "Failed to report score"));
		PlayerPrefs.SetInt("battle_time", 15);
		int score = PlayerPrefs.GetInt(lvl_name + "score:");
		// MAX_SCORE is raised only when this run's stored score beats it.
		if (PlayerPrefs.GetInt(lvl_name + "MAX_SCORE:") < score)
			PlayerPrefs.SetInt(lvl_name + "MAX_SCORE:", score);
		GameObject.Find("Main Camera").GetComponent<SaveAndLoad>().delect_all();
		memo = Regex.Split(lvl_name, " ");
		if (PlayerPrefs.GetString("key") == "TRUE")
			PlayerPrefs.SetString("key", "FALSE");
		// Unlocks the next level only when the finished level is the highest one unlocked: map_lvl
		// 7 with level 7 becomes 8 and sets isEffect, while replaying level 3 changes nothing.
		// int.Parse throws if the second word is not a number.
		if (PlayerPrefs.GetInt("map_lvl") == int.Parse(memo[1]))
		{
			PlayerPrefs.SetInt("map_lvl", int.Parse(memo[1]) + 1);
			PlayerPrefs.SetString("isEffect", "TRUE");
		}
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
		// Level 100 always plays Ending2. Levels 4, 29, 49 and 69 play their animation once,
		// remembered by a "level N anim" key. Every other case uses the generic ending, and only
		// that branch calls PlayerPrefs.Save and destroys col.
		if (lvl_name == "level 100")
		{
			GameObject.Find("endingAnimation").GetComponent<endingAnimation>().desactivate();
			Instantiate(Resources.Load("Ending2") as GameObject);
		}
		else if (lvl_name == "level 4" && !PlayerPrefs.HasKey("level 4 anim"))
		{
			GameObject.Find("endingAnimation").GetComponent<endingAnimation>().desactivate();
			Instantiate(Resources.Load("Anim_lvl4") as GameObject);
			PlayerPrefs.SetInt("level 4 anim", 1);
		}
		else if (lvl_name == "level 29" && !PlayerPrefs.HasKey("level 29 anim"))
		{
			GameObject.Find("endingAnimation").GetComponent<endingAnimation>().desactivate();
			Instantiate(Resources.Load("Anim_lvl29") as GameObject);
			PlayerPrefs.SetInt("level 29 anim", 1);
		}
		else if (lvl_name == "level 49" && !PlayerPrefs.HasKey("level 49 anim"))
		{
			GameObject.Find("endingAnimation").GetComponent<endingAnimation>().desactivate();
			Instantiate(Resources.Load("Anim_lvl49") as GameObject);
			PlayerPrefs.SetInt("level 49 anim", 1);
		}
		else if (lvl_name == "level 69" && !PlayerPrefs.HasKey("level 69 anim"))
		{
			GameObject.Find("endingAnimation").GetComponent<endingAnimation>().desactivate();
			Instantiate(Resources.Load("Anim_lvl69") as GameObject);
			PlayerPrefs.SetInt("level 69 anim", 1);
		}
		else
		{
			Instantiate(Resources.Load("ending") as GameObject);
			PlayerPrefs.Save();
			Destroy(col.gameObject);
		}
	}

	#endregion

}
