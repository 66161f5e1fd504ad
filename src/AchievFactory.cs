using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Builds a lookup of achievement definitions by id from the current language's XML, with progress
/// taken from saved statistics. It is used to detect achievements that have just been reached.
/// </summary>
public class AchievFactory
{
	public myAchievement mAchievements;

	private bool skip;

	private bool unlocked;

	private int achpoints;

	private string xmlName = string.Empty;

	private Dictionary<int, myAchievement> myachievsR = new Dictionary<int, myAchievement>();

	private List<myAchievement> tachievsDataCollection = new List<myAchievement>();

	private int difficulty = 2;

	public void Setup()
	{
		// The language must be applied before loading, because it picks the resource name. A code
		// other than EN or TR leaves the name empty.
		string @string = PlayerPrefs.GetString("saved_language", "EN");
		this.ChangeLang(@string);
		this.myachievsR.Clear();
		this.tachievsDataCollection.Clear();
		int num = (int)((float)Screen.width * 0.025f);
		int @int = PlayerPrefs.GetInt("saved_playedGames", 0);
		int int2 = PlayerPrefs.GetInt("saved_pointWExpBomb", 0);
		int int3 = PlayerPrefs.GetInt("saved_pointWpCactus", 0);
		int int4 = PlayerPrefs.GetInt("saved_highScore2", 0);
		// Resources.Load returns null for a missing resource, so the .text access below would
		// throw.
		TextAsset textAsset = (TextAsset)Resources.Load(this.xmlName, typeof(TextAsset));
		StringReader textReader = new StringReader(textAsset.text);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(textReader);
		XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("achiev");
		// Holds the last category that was given partial progress. Only the first unearned entry
		// of a run of one category gets the saved stat. A category that comes back after a
		// different one gets progress again.
		string a = string.Empty;
		foreach (XmlNode xmlNode in elementsByTagName)
		{
			XmlNodeList childNodes = xmlNode.ChildNodes;
			this.mAchievements = new myAchievement();
			string text = string.Empty;
			string text2 = string.Empty;
			foreach (XmlNode xmlNode2 in childNodes)
			{
				if (xmlNode2.Name == "id")
				{
					this.mAchievements.id = int.Parse(xmlNode2.InnerText);
				}
				if (xmlNode2.Name == "name")
				{
					this.mAchievements.Name = xmlNode2.InnerText;
				}
				if (xmlNode2.Name == "category")
				{
					text = xmlNode2.InnerText;
				}
				if (xmlNode2.Name == "amount")
				{
					// The category is read only from an earlier sibling, so within each achiev it
					// must come before amount. Amount must be an integer: int.Parse throws on
					// "2.5" even though float.Parse would accept it.
					int num2 = int.Parse(xmlNode2.InnerText);
					this.mAchievements.TargetProgress = float.Parse(xmlNode2.InnerText);
					this.unlocked = false;
					if (text.Equals("gameplay"))
					{
						this.skip = false;
						if (@int >= num2)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (a != text)
						{
							a = text;
							this.mAchievements.SetProgress((float)@int);
						}
						else
						{
							this.skip = true;
						}
					}
					if (text.Equals("expbomb"))
					{
						this.skip = false;
						if (int2 >= num2)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (a != text)
						{
							a = text;
							this.mAchievements.SetProgress((float)int2);
						}
						else
						{
							this.skip = true;
						}
					}
					if (text.Equals("cactus"))
					{
						this.skip = false;
						if (int3 >= num2)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (a != text)
						{
							a = text;
							this.mAchievements.SetProgress((float)int3);
						}
						else
						{
							this.skip = true;
						}
					}
					if (text.Equals("hscore2"))
					{
						this.skip = false;
						if (int4 >= num2)
						{
							this.mAchievements.SetProgress(this.mAchievements.TargetProgress);
							this.mAchievements.Earned = true;
							this.unlocked = true;
						}
						else if (a != text)
						{
							a = text;
							this.mAchievements.SetProgress((float)int4);
						}
						else
						{
							this.skip = true;
						}
					}
				}
				if (xmlNode2.Name == "point")
				{
					this.mAchievements.RewardPoints = int.Parse(xmlNode2.InnerText);
					text2 = xmlNode2.InnerText;
				}
				if (xmlNode2.Name == "description")
				{
					this.mAchievements.Description = xmlNode2.InnerText;
				}
			}
			// A duplicate id throws ArgumentException. An entry without an id element is stored
			// under 0.
			this.myachievsR.Add(this.mAchievements.id, this.mAchievements);
		}
	}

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
		// Throws KeyNotFoundException for an unknown id, whereas checkAchievement returns false.
		return this.myachievsR[id].Name;
    }

    /// <summary>
    /// Returns true only on the first call where value reaches the target. After that the entry is
    /// marked earned and later calls return false.
    /// </summary>
    public bool checkAchievement(int id, int value)
    {
        if (!this.myachievsR.ContainsKey(id))
            return false;

        myAchievement myach = this.myachievsR[id];
        if (!myach.Earned && value >= myach.TargetProgress)
        {
            myach.Earned = true;
            return true;
        }
        return false;
    }
}
