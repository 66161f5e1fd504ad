/*
 * Loads the achievement definitions from an XML text resource chosen by the saved language, then
 * answers lookups and progress checks by id. Setup must run first: it sets xmlName through
 * ChangeLang, reads four saved counters from PlayerPrefs, builds one myAchievement per achiev
 * element and stores it in achievsById, marking it earned when its counter already reaches the
 * amount. GetAchievName and checkAchievement then read that dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

public class AchievFactory
{
	/// <summary>
	/// Holds the achievement being built inside Setup; once Setup ends it refers to the last one
	/// parsed.
	/// </summary>
	public myAchievement mAchievements;

	private bool skip;

	private bool unlocked;

	private int achpoints;

	private string xmlName = string.Empty;

	private Dictionary<int, myAchievement> achievsById = new Dictionary<int, myAchievement>();

	private List<myAchievement> orderedAchievs = new List<myAchievement>();

	private int difficulty = 2;

	public void Setup()
	{
		string lang = PlayerPrefs.GetString("saved_language", "EN");
		this.ChangeLang(lang);
		this.achievsById.Clear();
		this.orderedAchievs.Clear();
		int playedGames = PlayerPrefs.GetInt("saved_playedGames", 0);
		int pointWExpBomb = PlayerPrefs.GetInt("saved_pointWExpBomb", 0);
		int pointWpCactus = PlayerPrefs.GetInt("saved_pointWpCactus", 0);
		int highScore = PlayerPrefs.GetInt("saved_highScore2", 0);
		TextAsset textAsset = (TextAsset)Resources.Load(this.xmlName, typeof(TextAsset));
		StringReader textReader = new StringReader(textAsset.text);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(textReader);
		XmlNodeList achievNodes = xmlDocument.GetElementsByTagName("achiev");
		// Shared across all achiev elements: in a run of one category, only the first unearned
		// entry gets its current progress and later unearned ones set skip. For gameplay amounts
		// 10, 50, 100 with 30 played games, 10 is earned, 50 shows progress 30 and 100 sets skip.
		string lastCategory = string.Empty;
		foreach (XmlNode achievNode in achievNodes)
		{
			this.mAchievements = new myAchievement();
			string category = string.Empty;
			foreach (XmlNode field in achievNode.ChildNodes)
			{
				if (field.Name == "id")
				{
					this.mAchievements.id = int.Parse(field.InnerText);
				}
				if (field.Name == "name")
				{
					this.mAchievements.Name = field.InnerText;
				}
				if (field.Name == "category")
				{
					category = field.InnerText;
				}
				// The category child must come before amount in the element, otherwise category is
				// still empty and none of the four branches sets progress or Earned.
				if (field.Name == "amount")
				{
					int amount = int.Parse(field.InnerText);
					this.mAchievements.TargetProgress = float.Parse(field.InnerText);
					this.unlocked = false;
					if (category.Equals("gameplay"))
					{
						this.skip = false;
						if (playedGames >= amount)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (lastCategory != category)
						{
							lastCategory = category;
							this.mAchievements.SetProgress(playedGames);
						}
						else
						{
							this.skip = true;
						}
					}
					if (category.Equals("expbomb"))
					{
						this.skip = false;
						if (pointWExpBomb >= amount)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (lastCategory != category)
						{
							lastCategory = category;
							this.mAchievements.SetProgress(pointWExpBomb);
						}
						else
						{
							this.skip = true;
						}
					}
					if (category.Equals("cactus"))
					{
						this.skip = false;
						if (pointWpCactus >= amount)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (lastCategory != category)
						{
							lastCategory = category;
							this.mAchievements.SetProgress(pointWpCactus);
						}
						else
						{
							this.skip = true;
						}
					}
					if (category.Equals("hscore2"))
					{
						this.skip = false;
						if (highScore >= amount)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (lastCategory != category)
						{
							lastCategory = category;
							this.mAchievements.SetProgress(highScore);
						}
						else
						{
							this.skip = true;
						}
					}
				}
				if (field.Name == "point")
				{
					this.mAchievements.RewardPoints = int.Parse(field.InnerText);
				}
				if (field.Name == "description")
				{
					this.mAchievements.Description = field.InnerText;
				}
			}
			// Dictionary.Add throws if two achiev elements share an id.
			this.achievsById.Add(this.mAchievements.id, this.mAchievements);
		}
	}

	/// <summary>
	/// Only EN and TR change xmlName; any other value leaves it as it was.
	/// </summary>
	private void ChangeLang(string lang)
	{
		if (lang != null)
		{
			if (lang == "EN")
			{
				this.xmlName = "achievs1";
				return;
			}
			if (lang == "TR")
			{
				this.xmlName = "avhievstr";
				return;
			}
		}
	}

	public string GetAchievName(int id)
	{
		// Throws KeyNotFoundException for an id that Setup did not load.
		return this.achievsById[id].Name;
    }

    /// <summary>
    /// Returns true only on the call where the value first reaches the target; unknown ids and
    /// entries already earned give false. With target 50, value 49 gives false, 50 gives true and a
    /// later 60 gives false.
    /// </summary>
    public bool checkAchievement(int id, int value)
    {
        if (!this.achievsById.ContainsKey(id))
            return false;

        myAchievement myach = this.achievsById[id];
        if (!myach.Earned && value >= myach.TargetProgress)
        {
            myach.Earned = true;
            return true;
        }
        return false;
    }
}
