/*
 * Builds the scrollable achievement screen when the scene starts and lets the player drag it with
 * one finger. Start reads the same XML resource and saved counters, keeps the entries not marked
 * skip, orders earned ones first and shows their summed points in the achievScore text. It then
 * clones achievObj once per entry, stacking rows downward under emptyObj and adding each row's
 * height to totalHeight. Update uses totalHeight to clamp the drag position of emptyObj and
 * returns to MainMenu on Escape. ChangeLang runs before the resource load because it sets xmlName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using UnityEngine;

public class Achievs : MonoBehaviour
{
	/// <summary>
	/// Entries kept after parsing, in XML order; orderedAchievs holds the same entries reordered
	/// for display.
	/// </summary>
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

	/// <summary>
	/// List y captured when a touch begins; 0 means no start point is recorded, and a touch ending
	/// resets it to 0.
	/// </summary>
	private float oldTextPos;

	/// <summary>
	/// Finger world y at the start of the drag, paired with oldTextPos.
	/// </summary>
	private float oldMousey;

	private Vector3 listPos;

	/// <summary>
	/// Sum of row heights in world units, built in Start and used as the scroll limit in Update.
	/// </summary>
	private float totalHeight;

	private string xmlName = string.Empty;

	private List<myAchievement> orderedAchievs = new List<myAchievement>();

	private int difficulty = 2;

	private Vector2 achievementScrollviewLocation = Vector2.zero;

	private void Start()
	{
		this.listPos = new Vector3(0f, 0f, 0f);
		string lang = PlayerPrefs.GetString("saved_language", "EN");
		this.ChangeLang(lang);
		this.myachievs.Clear();
		this.orderedAchievs.Clear();
		// Three percent of the screen width, truncated: a 1080 pixel wide screen gives 32.
		this.fontSize = (int)(Screen.width * 0.03f);
		int playedGames = PlayerPrefs.GetInt("saved_playedGames", 0);
		int pointWExpBomb = PlayerPrefs.GetInt("saved_pointWExpBomb", 0);
		int pointWpCactus = PlayerPrefs.GetInt("saved_pointWpCactus", 0);
		int highScore = PlayerPrefs.GetInt("saved_highScore2", 0);
		TextAsset textAsset = (TextAsset)Resources.Load(this.xmlName, typeof(TextAsset));
		StringReader textReader = new StringReader(textAsset.text);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.Load(textReader);
		XmlNodeList achievNodes = xmlDocument.GetElementsByTagName("achiev");
		// In a run of one category only the first unearned entry shows progress; later unearned
		// ones in that run set skip and are left out below.
		string lastCategory = string.Empty;
		foreach (XmlNode achievNode in achievNodes)
		{
			this.mAchievements = new myAchievement();
			this.mAchievements.IconComplete = this.IconComplete;
			this.mAchievements.IconIncomplete = this.IconIncomplete;
			this.mAchievements.progressGray = this.progressGray;
			this.mAchievements.progressYellow = this.progressYellow;
			string category = string.Empty;
			foreach (XmlNode field in achievNode.ChildNodes)
			{
				if (field.Name == "name")
				{
					this.mAchievements.Name = field.InnerText;
				}
				if (field.Name == "category")
				{
					category = field.InnerText;
				}
				// Requires category to appear before amount inside the element; otherwise no
				// branch runs.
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
			if (this.unlocked)
			{
			}
			// Earned entries in the four categories clear skip, so they are kept here.
			if (!this.skip)
			{
				this.myachievs.Add(this.mAchievements);
			}
		}
		// Earned entries go first, and only they add to achpoints. Entries A earned worth 10, B
		// unearned and C earned worth 20 give the order A, C, B and a score of 30.
		for (int i = 0; i < this.myachievs.Count; i++)
		{
			if (this.myachievs[i].Earned)
			{
				this.orderedAchievs.Add(this.myachievs[i]);
				this.achpoints += this.myachievs[i].RewardPoints;
			}
		}
		// Appends the remaining entries, keeping their XML order.
		for (int j = 0; j < this.myachievs.Count; j++)
		{
			if (!this.orderedAchievs.Contains(this.myachievs[j]))
			{
				this.orderedAchievs.Add(this.myachievs[j]);
			}
		}
		Vector3 position = new Vector3(0f, 0f, 0f);
		GameObject scoreObj = GameObject.Find("achievScore");
		TypogenicText scoreText = scoreObj.GetComponent<TypogenicText>();
		scoreText.Text = this.achpoints.ToString();
		// Puts the score text 0.4 world units left of the right screen edge, keeping its own y and
		// z.
		position.x = Screen.width;
		position = Camera.main.ScreenToWorldPoint(position);
		position.x -= 0.4f;
		position.y = scoreText.transform.position.y;
		position.z = scoreText.transform.position.z;
		scoreText.transform.position = position;
		scoreText.RebuildMesh();
		// Rows start at world y 3, and each next row sits lower by the previous row's rendered
		// height.
		float rowY = 3f;
		Vector3 rowPos = default(Vector3);
		foreach (myAchievement achiev in this.orderedAchievs)
		{
			rowPos.x = 0f;
			rowPos.y = rowY;
			rowPos.z = -1f;
			GameObject row = (GameObject)UnityEngine.Object.Instantiate(this.achievObj, rowPos, Quaternion.identity);
			GameObject iconObj = row.transform.FindChild("licon2").gameObject;
			Bounds bounds = iconObj.GetComponent<SpriteRenderer>().bounds;
			// The icon's x becomes half its own screen width, converted to world units, plus 0.1;
			// its y and z stay as placed in the clone.
			Rect rect = this.BoundsToScreenRect(bounds);
			position.x = rect.width * 0.5f;
			position = Camera.main.ScreenToWorldPoint(position);
			position.x += 0.1f;
			position.y = iconObj.transform.position.y;
			position.z = iconObj.transform.position.z;
			iconObj.transform.position = position;
			TypogenicText titleText = row.transform.FindChild("Title").gameObject.GetComponent<TypogenicText>();
			titleText.Text = achiev.Name;
			titleText.RebuildMesh();
			TypogenicText descText = row.transform.FindChild("Desc").gameObject.GetComponent<TypogenicText>();
			descText.Text = achiev.Description;
			descText.RebuildMesh();
			TypogenicText pointText = row.transform.FindChild("point").gameObject.GetComponent<TypogenicText>();
			pointText.Text = achiev.RewardPoints.ToString();
			position.x = Screen.width;
			position = Camera.main.ScreenToWorldPoint(position);
			position.x -= 0.4f;
			position.y = pointText.transform.position.y;
			position.z = pointText.transform.position.z;
			pointText.transform.position = position;
			pointText.RebuildMesh();
			TypogenicText progressText = row.transform.FindChild("curProg").gameObject.GetComponent<TypogenicText>();
			// Earned rows show no progress number; unearned ones show the value set from the saved
			// counter.
			if (achiev.Earned)
			{
				progressText.Text = string.Empty;
			}
			else
			{
				progressText.Text = achiev.currentProgress.ToString();
			}
			progressText.RebuildMesh();
			SpriteRenderer backYel = row.transform.FindChild("backYel").gameObject.GetComponent<SpriteRenderer>();
			SpriteRenderer progressGrayBar = row.transform.FindChild("progressgray").gameObject.GetComponent<SpriteRenderer>();
			SpriteRenderer grayYelBar = row.transform.FindChild("grayyel").gameObject.GetComponent<SpriteRenderer>();
			// Earned rows show the yellow background and hide the row's own renderer and both
			// progress bars.
			if (achiev.Earned)
			{
				backYel.renderer.enabled = true;
				row.renderer.enabled = false;
				progressText.Text = string.Empty;
				progressGrayBar.renderer.enabled = false;
				grayYelBar.renderer.enabled = false;
			}
			// Shrinks the bar's x scale by what getProgress returns for the current width.
			Vector3 localScale = grayYelBar.transform.localScale;
			localScale.x = grayYelBar.transform.localScale.x - achiev.getProgress(grayYelBar.transform.localScale.x);
			grayYelBar.transform.localScale = localScale;
			// Parenting to emptyObj lets Update scroll every row by moving that one object.
			row.transform.parent = this.emptyObj.transform;
			this.totalHeight += row.renderer.bounds.size.y;
			rowY -= row.renderer.bounds.size.y;
		}
	}

	/// <summary>
	/// Projects the min and max corners, with z set to 0, to screen space and builds the rectangle
	/// from their difference.
	/// </summary>
	public Rect BoundsToScreenRect(Bounds bounds)
	{
		Vector3 screenMin = Camera.main.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.min.y, 0f));
		Vector3 screenMax = Camera.main.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.max.y, 0f));
		return new Rect(screenMin.x, screenMin.y, screenMax.x - screenMin.x, screenMax.y - screenMin.y);
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		if (Input.touchCount > 0)
		{
			// The oldTextPos check keeps a further Began from resetting the start point while one
			// is recorded.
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
				// The list moves by the finger's world-space change: start y 4 with the finger
				// going from 1 to 3 gives 4 - (1 - 3) = 6.
				this.listPos.y = this.oldTextPos - (this.oldMousey - this.mousePositionZ.y);
				this.listPos.z = 0f;
				if (this.listPos.y < 4f)
				{
					this.listPos.y = 4f;
				}
				// The upper bound is applied last, so it wins when totalHeight is under 9. For
				// example, totalHeight 12 allows y from 4 to 7.
				if (this.listPos.y > this.totalHeight - 5f)
				{
					this.listPos.y = this.totalHeight - 5f;
				}
				this.emptyObj.transform.position = this.listPos;
			}
			// Clearing oldTextPos lets the next touch capture a new start point.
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
	/// Sets the header text and resource name; values other than EN and TR leave both unchanged.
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
