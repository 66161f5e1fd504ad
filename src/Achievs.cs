using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;

/// <summary>
/// Builds the scrollable achievement list from the same XML and saved statistics, and handles drag
/// scrolling.
/// </summary>
public class Achievs : MonoBehaviour
{
	private List<myAchievement> myachievs = new List<myAchievement>();

	public Texture2D IconIncomplete;

	public Texture2D IconComplete;

	public Texture2D progressGray;

	public Texture2D progressYellow;

	public myAchievement mAchievements;

	public int fontSize;

	private bool skip;

	public TypogenicText achievText;

	private bool unlocked;

	private int achpoints;

	public Texture2D icon;

	public GameObject achievObj;

	public GameObject emptyObj;

	private Vector3 mousePositionZ;

	private float oldTextPos;

	private float oldMousey;

	private Vector3 thanksPos;

	private float totalWidth;

	private string xmlName = string.Empty;

	private List<myAchievement> tachievsDataCollection = new List<myAchievement>();

	private int difficulty = 2;

	private Vector2 achievementScrollviewLocation = Vector2.zero;

	private void Start()
	{
		this.thanksPos = new Vector3(0f, 0f, 0f);
		string @string = PlayerPrefs.GetString("saved_language", "EN");
		this.ChangeLang(@string);
		this.myachievs.Clear();
		this.tachievsDataCollection.Clear();
		// This is 3% of screen width, truncated. For example, 1280 px gives 38.
		this.fontSize = (int)((float)Screen.width * 0.03f);
		int num = (int)((float)Screen.width * 0.025f);
		int @int = PlayerPrefs.GetInt("saved_playedGames", 0);
		int int2 = PlayerPrefs.GetInt("saved_pointWExpBomb", 0);
		int int3 = PlayerPrefs.GetInt("saved_pointWpCactus", 0);
		int int4 = PlayerPrefs.GetInt("saved_highScore2", 0);
		TextAsset textAsset = (TextAsset)Resources.Load(this.xmlName, typeof(TextAsset));
		StringReader textReader = new StringReader(textAsset.text);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(textReader);
		XmlNodeList elementsByTagName = xmlDocument.GetElementsByTagName("achiev");
		// Entries flagged skip are never listed. For each run of a category, the list shows the
		// earned entries plus the first unearned one.
		string a = string.Empty;
		foreach (XmlNode xmlNode in elementsByTagName)
		{
			XmlNodeList childNodes = xmlNode.ChildNodes;
			this.mAchievements = new myAchievement();
			this.mAchievements.IconComplete = this.IconComplete;
			this.mAchievements.IconIncomplete = this.IconIncomplete;
			this.mAchievements.progressGray = this.progressGray;
			this.mAchievements.progressYellow = this.progressYellow;
			string text = string.Empty;
			string text2 = string.Empty;
			foreach (XmlNode xmlNode2 in childNodes)
			{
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
			if (this.unlocked)
			{
			}
			if (!this.skip)
			{
				this.myachievs.Add(this.mAchievements);
			}
		}
		// These two passes order the list with earned entries first, then the rest, each group in
		// XML order. Earned points are summed in the first pass.
		for (int i = 0; i < this.myachievs.Count; i++)
		{
			if (this.myachievs[i].Earned)
			{
				this.tachievsDataCollection.Add(this.myachievs[i]);
				this.achpoints += this.myachievs[i].RewardPoints;
			}
		}
		for (int j = 0; j < this.myachievs.Count; j++)
		{
			if (!this.tachievsDataCollection.Contains(this.myachievs[j]))
			{
				this.tachievsDataCollection.Add(this.myachievs[j]);
			}
		}
		Vector3 position = new Vector3(0f, 0f, 0f);
		// Pins the score to the right screen edge, 0.4 world units in, keeping its own y and z.
		GameObject gameObject = GameObject.Find("achievScore");
		TypogenicText component = gameObject.GetComponent<TypogenicText>();
		component.Text = this.achpoints.ToString();
		position.x = (float)Screen.width;
		position = Camera.main.ScreenToWorldPoint(position);
		position.x -= 0.4f;
		position.y = component.transform.position.y;
		position.z = component.transform.position.z;
		component.transform.position = position;
		component.RebuildMesh();
		int num3 = 0;
		// The first row sits at world y 3. Each following row is placed lower by the height of the
		// row before it.
		float num4 = 3f;
		float num5 = (float)Screen.width;
		Vector3 vector = default(Vector3);
		foreach (myAchievement myachievement in this.tachievsDataCollection)
		{
			vector.x = 0f;
			vector.y = num4;
			vector.z = -1f;
			GameObject gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.achievObj, vector, Quaternion.identity);
			GameObject gameObject3 = gameObject2.transform.FindChild("licon2").gameObject;
			Bounds bounds = gameObject3.GetComponent<SpriteRenderer>().bounds;
			Rect rect = this.BoundsToScreenRect(bounds);
			// Moves the icon so its x is half its own screen width from the left edge, converted
			// to world units, plus 0.1.
			position.x = rect.width * 0.5f;
			position = Camera.main.ScreenToWorldPoint(position);
			position.x += 0.1f;
			position.y = gameObject3.transform.position.y;
			position.z = gameObject3.transform.position.z;
			gameObject3.transform.position = position;
			TypogenicText component2 = gameObject2.transform.FindChild("Title").gameObject.GetComponent<TypogenicText>();
			component2.Text = myachievement.Name;
			component2.RebuildMesh();
			TypogenicText component3 = gameObject2.transform.FindChild("Desc").gameObject.GetComponent<TypogenicText>();
			component3.Text = myachievement.Description;
			component3.RebuildMesh();
			TypogenicText component4 = gameObject2.transform.FindChild("point").gameObject.GetComponent<TypogenicText>();
			component4.Text = myachievement.RewardPoints.ToString();
			position.x = (float)Screen.width;
			position = Camera.main.ScreenToWorldPoint(position);
			position.x -= 0.4f;
			position.y = component4.transform.position.y;
			position.z = component4.transform.position.z;
			component4.transform.position = position;
			component4.RebuildMesh();
			TypogenicText component5 = gameObject2.transform.FindChild("curProg").gameObject.GetComponent<TypogenicText>();
			if (myachievement.Earned)
			{
				component5.Text = string.Empty;
			}
			else
			{
				component5.Text = myachievement.currentProgress.ToString();
			}
			component5.RebuildMesh();
			SpriteRenderer component6 = gameObject2.transform.FindChild("backYel").gameObject.GetComponent<SpriteRenderer>();
			SpriteRenderer component7 = gameObject2.transform.FindChild("progressgray").gameObject.GetComponent<SpriteRenderer>();
			SpriteRenderer component8 = gameObject2.transform.FindChild("grayyel").gameObject.GetComponent<SpriteRenderer>();
			// Earned rows show the yellow background and hide the row's own renderer, the progress
			// text and both bars.
			if (myachievement.Earned)
			{
				component6.renderer.enabled = true;
				gameObject2.renderer.enabled = false;
				component5.Text = string.Empty;
				component7.renderer.enabled = false;
				component8.renderer.enabled = false;
			}
			Vector3 localScale = component8.transform.localScale;
			// The bar's x scale is reduced by what getProgress returns for the current full scale.
			localScale.x = component8.transform.localScale.x - myachievement.getProgress(component8.transform.localScale.x);
			num3++;
			component8.transform.localScale = localScale;
			// Rows are parented under emptyObj so that moving that one object scrolls them all.
			// Summed row heights set the scroll limit.
			gameObject2.transform.parent = this.emptyObj.transform;
			this.totalWidth += gameObject2.renderer.bounds.size.y;
			num4 -= gameObject2.renderer.bounds.size.y;
		}
	}

	/// <summary>
	/// Projects the world min and max corners at z 0 to screen space. The result is in pixels, with
	/// origin at bottom left.
	/// </summary>
	public Rect BoundsToScreenRect(Bounds bounds)
	{
		Vector3 vector = Camera.main.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.min.y, 0f));
		Vector3 vector2 = Camera.main.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.max.y, 0f));
		return new Rect(vector.x, vector.y, vector2.x - vector.x, vector2.y - vector.y);
	}

	private void Update()
	{
		// On Android the back button arrives as Escape.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		if (Input.touchCount > 0)
		{
			// Zero in oldTextPos means no drag is running. The starting container y and finger
			// world y are captured once per touch and cleared on Ended.
			if (Input.GetTouch(0).phase == TouchPhase.Began && this.oldTextPos == 0f)
			{
				this.oldTextPos = this.emptyObj.transform.position.y;
				this.oldMousey = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				this.mousePositionZ.x = Input.GetTouch(0).position.x;
				this.mousePositionZ.y = Input.GetTouch(0).position.y;
				this.mousePositionZ = Camera.main.ScreenToWorldPoint(this.mousePositionZ);
				this.mousePositionZ.z = -1f;
				// The container follows the finger's world-space movement from where the drag
				// started.
				this.thanksPos.y = this.oldTextPos - (this.oldMousey - this.mousePositionZ.y);
				this.thanksPos.z = 0f;
				if (this.thanksPos.y < 4f)
				{
					this.thanksPos.y = 4f;
				}
				// The upper bound is applied last, so it wins when totalWidth is under 9. For
				// example, totalWidth 12 allows y from 4 to 7.
				if (this.thanksPos.y > this.totalWidth - 5f)
				{
					this.thanksPos.y = this.totalWidth - 5f;
				}
				this.emptyObj.transform.position = this.thanksPos;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				this.oldTextPos = 0f;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
			}
		}
	}

	/// <summary>
	/// Sets the title text and the XML resource name. Any other code leaves both unchanged.
	/// </summary>
	private void ChangeLang(string lang)
	{
		if (lang != null)
		{
			if (lang == "EN")
			{
				this.achievText.Text = "Achıevements";
				this.achievText.RebuildMesh();
				this.xmlName = "achievs1";
				return;
			}
			if (lang == "TR")
			{
				this.achievText.Text = "Başarılar";
				this.xmlName = "avhievstr";
				this.achievText.RebuildMesh();
				return;
			}
		}
	}
}
