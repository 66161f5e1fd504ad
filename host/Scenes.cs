// One builder a scene, named as the scripts load them: the objects that each scene's scripts find
// by name or have set in the inspector. Art and sound are blank placeholders.
using UnityEngine;

public static class Scenes
{
	public static void Build(string name)
	{
		switch (name)
		{
		case "MainMenu":
			MainCamera();
			TypogenicText board = Text("Leaderboard", 0f, -2f, "Leaderboard");
			googleleaderboard leaderboard = Script<googleleaderboard>(board.gameObject);
			leaderboard.leaderCOllider = Button(board);
			leaderboard.ufo = Clip("ufo");
			break;
		case "Extras":
			MainCamera();
			ExtrasScript extras = Script<ExtrasScript>(Make("Extras", 0f, 0f));
			extras.thanksCollider = Button(extras.thnxText = Text("Thanks", 0f, 3f));
			extras.helpCollider = Button(extras.helpText = Text("Help", 0f, 1.5f));
			extras.creditsCollider = Button(extras.creditsText = Text("Credits", 0f, 0f));
			extras.achievsCollider = Button(extras.achievText = Text("Achievements", 0f, -1.5f));
			extras.backCollider = Button(extras.backText = Text("Back", 0f, -3f));
			extras.thanks = extras.thnxText.gameObject;
			extras.help = extras.helpText.gameObject;
			extras.credits = extras.creditsText.gameObject;
			extras.achievs = extras.achievText.gameObject;
			extras.back = extras.backText.gameObject;
			extras.ufo = Clip("ufo");
			break;
		case "Thanks":
			MainCamera();
			ThanksScrollScript thanks = Script<ThanksScrollScript>(Make("Thanks", 0f, 0f));
			thanks.backCollider = Button(thanks.backText = Text("Back", 0f, -3f));
			thanks.back = thanks.backText.gameObject;
			thanks.thanksText = Text("List", 0f, 0f);
			thanks.ufo = Clip("ufo");
			break;
		case "Help":
			MainCamera();
			HelpScript help = Script<HelpScript>(Make("Help", 0f, 0f));
			help.backCollider = Button(help.backText = Text("Back", 0f, -3f));
			help.nextCollider = Button(help.mNextText = Text("Next", 5f, -2f));
			help.prevCollider = Button(help.prevText = Text("Prev", -5f, -2f));
			help.back = help.backText.gameObject;
			help.nextObj = help.mNextText.gameObject;
			help.mText = Text("HelpText", 0f, 0f, "", 4f);
			help.mShield = Sprite("Shield", 0f, 3f, 1f, 1f);
			help.mUfo = Sprite("Ufo", 0f, 3f, 1f, 1f);
			Sprite("Particles", 0f, 2.5f, 1f, 1f).transform.parent = help.mUfo.transform;
			help.mCactus = Sprite("Cactus", 0f, 3f, 1f, 1f, false);
			help.mBomb = Sprite("Bomb", 0f, 3f, 1f, 1f, false);
			help.ufo = Clip("ufo");
			break;
		case "Credits":
			MainCamera();
			CreditsScript credits = Script<CreditsScript>(Make("Credits", 0f, 0f));
			credits.backCollider = Button(credits.backText = Text("Back", 0f, -3f));
			credits.back = credits.backText.gameObject;
			credits.ufo = Clip("ufo");
			break;
		case "Achievs":
			MainCamera();
			Achievs achievs = Make("Achievs", 0f, 0f).AddComponent<Achievs>();
			achievs.achievText = Text("Heading", 0f, 4.3f);
			Text("achievScore", 7f, 4.3f);
			achievs.emptyObj = Make("List", 0f, 0f);
			achievs.IconComplete = new Texture2D { name = "complete" };
			achievs.IconIncomplete = new Texture2D { name = "incomplete" };
			achievs.progressGray = new Texture2D { name = "gray" };
			achievs.progressYellow = new Texture2D { name = "yellow" };
			GameObject row = Sprite("Row", 0f, 0f, 16f, 1.5f);
			Sprite("licon2", -7f, 0f, 1f, 1f).transform.parent = row.transform;
			Text("Title", -3f, 0.3f, "", 4f).transform.parent = row.transform;
			Text("Desc", -3f, -0.3f, "", 3f).transform.parent = row.transform;
			Text("point", 7f, 0f).transform.parent = row.transform;
			Text("curProg", 4f, 0f, "", 4f).transform.parent = row.transform;
			Sprite("backYel", 0f, 0f, 16f, 1.5f, false).transform.parent = row.transform;
			Sprite("progressgray", 2f, -0.5f, 4f, 0.2f).transform.parent = row.transform;
			Sprite("grayyel", 2f, -0.5f, 4f, 0.2f).transform.parent = row.transform;
			achievs.achievObj = Prefab(row);
			break;
		case "Game":
			MainCamera();
			GameScript game = Script<GameScript>(Make("Empty", 0f, 0f));
			game.cactusSound = Clip("cactus");
			game.bombSound = Clip("bomb");
			game.alienText = Text("Aliens", 0f, 4.3f, "$$");
			game.scoreText = Text("Score", -7f, 4.3f, "0");
			game.shieldText = Text("Lives", 7f, 4.3f, "3");
			GameObject floatText = Text("Float", 0f, 0f).gameObject;
			floatText.renderer.material.SetColor("_GlobalMultiplierColor", new Color(1f, 1f, 1f, 1f));
			floatText.AddComponent<Rigidbody2D>();
			floatText.AddComponent<AlphaChange>();
			GameObject boom = Prefab(Sprite("Boom", 0f, 0f, 2f, 2f));
			GameObject impact = Make("Impact", 0f, 0f);
			impact.AddComponent<ParticleSystem>();
			TriggerScript craft = Body("Craft", 0f, -2f, "Untagged").AddComponent<TriggerScript>();
			craft.boom = boom;
			craft.floatObj = Prefab(floatText);
			craft.forceObj = Prefab(impact);
			game.mActiveButtons.Add(new UFO { obj = craft.gameObject });
			BladeScript blade = Body("Blade", -3f, -2f, "Untagged").AddComponent<BladeScript>();
			blade.boom = boom;
			blade.floatObj = craft.floatObj;
			blade.lifeObj = Prefab(Drifting("Life", 0f, 0f, "life"));
			blade.bulletObj = Prefab(Drifting("Bullet", 0f, 0f, "bullet"));
			game.mCacti.Add(Drifting("Cactus1", -4f, 2f, "Player"));
			game.mCacti.Add(Drifting("Cactus2", 4f, 2f, "Player"));
			GameObject bomb = Drifting("Bomb", 3f, 0f, "mine");
			bomb.AddComponent<BombTrigger>();
			game.mBombs.Add(bomb);
			game.mObstacles.Add(bomb);
			TypogenicText fps = Text("FPS", -7f, -4.3f, "", 3f);
			fps.gameObject.AddComponent<FPS>().fText = fps;
			Make("Texts", 0f, 0f).AddComponent<GameTextsScript>();
			break;
		case "Tutorial":
			MainCamera();
			Make("Tutorial", 0f, 0f).AddComponent<TutorialScript>();
			Body("crazyr", -2f, 0f, "Untagged");
			Body("crazyb", 2f, 0f, "Untagged");
			Text("tutorialtext", 0f, 3f, "", 5f);
			break;
		case "Ads":
			MainCamera();
			GameObject ads = Make("ads", 0f, 0f);
			ads.AddComponent<GoogleAddsScript>();
			ads.SetActive(false);
			break;
		default:
			Host.Out.WriteLine("error: no scene " + name);
			break;
		}
	}

	private static void MainCamera()
	{
		GameObject camera = Make("Main Camera", 0f, 0f, -10f);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<ControllingCameraAspectScript>();
	}

	private static GameObject Make(string name, float x, float y, float z = 0f)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	private static GameObject Prefab(GameObject obj)
	{
		Engine.MakePrefab(obj);
		return obj;
	}

	/// <summary>A script with the audio source that it plays its clips through.</summary>
	private static T Script<T>(GameObject obj) where T : Component, new()
	{
		obj.AddComponent<AudioSource>();
		return obj.AddComponent<T>();
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	private static TypogenicText Text(string name, float x, float y, string text = "", float size = 10f)
	{
		GameObject obj = Make(name, x, y);
		obj.AddComponent<Renderer>();
		TypogenicText typogenic = obj.AddComponent<TypogenicText>();
		typogenic.Size = size;
		typogenic.Text = text;
		return typogenic;
	}

	/// <summary>A 4 x 1 box over the text, for a tap to find.</summary>
	private static BoxCollider2D Button(TypogenicText text)
	{
		BoxCollider2D box = text.gameObject.AddComponent<BoxCollider2D>();
		box.size = new Vector2(4f, 1f);
		return box;
	}

	private static GameObject Sprite(string name, float x, float y, float width, float height, bool shown = true)
	{
		GameObject obj = Make(name, x, y);
		SpriteRenderer sprite = obj.AddComponent<SpriteRenderer>();
		sprite.size = new Vector3(width, height, 0f);
		sprite.enabled = shown;
		return obj;
	}

	/// <summary>A tagged one-unit sprite with a round collider and a body.</summary>
	private static GameObject Body(string name, float x, float y, string tag)
	{
		GameObject obj = Sprite(name, x, y, 1f, 1f);
		obj.tag = tag;
		obj.AddComponent<CircleCollider2D>();
		obj.AddComponent<Rigidbody2D>();
		return obj;
	}

	/// <summary>A body that Invisible handles when it leaves the view.</summary>
	private static GameObject Drifting(string name, float x, float y, string tag)
	{
		GameObject obj = Body(name, x, y, tag);
		obj.AddComponent<Invisible>();
		return obj;
	}
}
