using UnityEngine;

// Pages 6 to 10 as their scene file has them for play (taps through GameButton → "OnTapMsg", holds through HoldDownZone),
// and the sky over the village (the moon between pages, twinkling stars, the sun's rays).
public static partial class Scenes
{
	// A tap zone that sends "OnTapMsg" to target (GameButton on the collider TouchHandler's tap ray hits).
	static GameButton TapSendsTo(GameObject go, GameObject target, float width, float height)
	{
		if (go.GetComponent<BoxCollider>() == null)
		{
			Kit.Box(go, width, height);
		}
		GameButton button = Kit.Add<GameButton>(go);
		button.sendTapMessageTo = target;
		return button;
	}

	// A character that laughs or snorts, with the sounds it picks from.
	static Character Voiced(string name, GameObject parent, CharacterInformation.CharacterWho who, float x, float y, Character.TapCharacterEffect effect)
	{
		Character character = Kit.Character(name, parent, who, x, y);
		character.tapCharacterEffect = effect;
		character.characterInformation.sfxLaugh = new MasterAudioGroup[] { Kit.Group(name + "_laugh") };
		character.characterInformation.sfxSnort = new MasterAudioGroup[] { Kit.Group(name + "_snort") };
		return character;
	}

	// Evdavio and Daddy pull a cracker between them: a tap on it pops it and both react.
	static partial void MorePage6(SceneLoop_6 loop, GameObject content)
	{
		loop.Evdavio = Voiced("Evdavio", content, CharacterInformation.CharacterWho.Evdavio, -350f, -200f, Character.TapCharacterEffect.Laugh);
		loop.Daddy = Voiced("Daddy", content, CharacterInformation.CharacterWho.Daddy, 350f, -200f, Character.TapCharacterEffect.JumpForJoy);
		TapSendsTo(Kit.Make("Cracker", content, 0f, -150f), loop.gameObject, 400f, 200f);
	}

	// Evdavio and George each with a present: a tap opens it, later taps cheer.
	static partial void MorePage7(SceneLoop_7 loop, GameObject content)
	{
		string[] names = { "Evdavio", "George" };
		CharacterInformation.CharacterWho[] who = { CharacterInformation.CharacterWho.Evdavio, CharacterInformation.CharacterWho.George };
		for (int i = 0; i < 2; i++)
		{
			Character c = Voiced(names[i], content, who[i], -400f + i * 800f, -200f, Character.TapCharacterEffect.OpenPresent);
			c.simpleSfx = Kit.Group("present_unwrap");
			c.characterInformation.animIdleWithPresent = "sc7_idle present";
			c.characterInformation.animOpenPresent = "sc7_open present";
			c.characterInformation.animCheerPresent = "sc7_cheer";
			TapSendsTo(c.gameObject, c.gameObject, 0f, 0f);
		}
	}

	// The sleigh and its present answer taps; far trees scroll slower behind the forest.
	static partial void MorePage8(SceneLoop_8 loop, GameObject content)
	{
		TapSendsTo(loop.sleigh.gameObject, loop.sleigh.gameObject, 600f, 300f);
		GameObject present = Kit.Make("SleighPresent", loop.sleigh.gameObject, 250f, 120f);
		Kit.Add<SleighPresent>(present).animController = loop.sleigh.animationController;
		TapSendsTo(present, present, 120f, 120f).priority = 1;

		GameObject far = Kit.Make("ForestParallax", content, 0f, -150f, 5f);
		ForestParallax parallax = Kit.Add<ForestParallax>(far);
		GameObject farTree = Kit.Make("FarTree", far, 0f, 0f);
		Tree tree = Kit.Add<Tree>(farTree);
		tree.sprite = Kit.Sprite(farTree, new Color(0.6f, 0.7f, 0.6f, 1f));
		tree.forestP = parallax;
		parallax.forest = loop.forest;
		parallax.treePrefab = farTree;
		parallax.treeGapMin = 200f;
		parallax.treeGapMax = 500f;
		parallax.yRandomRange = 10f;
		parallax.speedMultiplier = 0.5f;
		parallax.scaleNormal = 0.6f;
		parallax.scaleBig = 0.8f;
	}

	// Taps on Santa squeeze him into the chimney.
	static partial void MorePage9(SceneLoop_9 loop, GameObject content)
	{
		loop.Santa.tapCharacterEffect = Character.TapCharacterEffect.SantaSqueeze;
		TapSendsTo(loop.Santa.gameObject, loop.santaSqueeze.gameObject, 0f, 0f);
	}

	// The track races while held, with its looping sound; the party horn blows while held.
	static partial void MorePage10(SceneLoop_10 loop, GameObject content)
	{
		GameObject track = loop.racingTrack.gameObject;
		Kit.Box(track, 1200f, 500f);
		Kit.Add<HoldDownZone>(track);
		Kit.Add<LoopingSound>(track).soundId = Kit.Group("race_track_loop");
		loop.racingTrack.loopingAnimation.restingAnim = "race track";

		GameObject horn = Kit.Make("PartyHorn", content, 750f, 150f);
		Kit.Box(horn, 250f, 250f);
		Kit.Add<HoldDownZone>(horn);
		LoopingAnimation blow = Kit.Add<LoopingAnimation>(horn);
		blow.skeletonAnimation = Kit.Skeleton(horn, "party horn");
		blow.loopingAnim = "party horn blow";
		blow.restingAnim = "party horn";
		Kit.Add<PartyHorn>(horn).loopingAnimation = blow;
	}

	public static MoonController Moon;
	public static SunRays Sun;

	// The sky the sky camera sees: the moon (placed for each page by a MoonPosition on the page), stars, the sun's rays.
	static partial void MoreSky()
	{
		GameObject sky = Kit.Make("Sky", null, 0f, SkyCamera.transform.position.y);
		sky.layer = SkyLayer;
		GameObject moon = Kit.Make("Moon", sky, 0f, 0f);
		Kit.Sprite(moon, Color.white);
		Moon = Kit.Add<MoonController>(moon);
		Moon.sceneController = SceneController;
		Moon.mainCamera = MainCamera;
		for (int i = 0; i < NumPages; i++)
		{
			Kit.Add<MoonPosition>(Kit.Make("MoonPosition", Page(i), -600f + 120f * i, 600f - 40f * (i % 4)));
		}

		GameObject star = Host.CreatePrefab("Star");
		star.layer = SkyLayer;
		Kit.Sprite(star, Color.white).SetSprite("Star1");
		Kit.Add<Star_InGame>(star).timeTweenSprites = 0.15f;
		StarField stars = Kit.Add<StarField>(Kit.Make("Stars", sky, 0f, 0f, 10f));
		stars.numStars = 30;
		stars.horizonLine = 0;
		stars.star = star;

		GameObject sun = Kit.Make("Sun", sky, 800f, -400f, 5f);
		GameObject ray = Kit.Make("Ray", sun, 0f, 0f);
		Kit.Sprite(ray, new Color(1f, 0.9f, 0.3f, 1f));
		SunRay first = Kit.Add<SunRay>(ray);
		first.minPosY = 100f;
		first.maxPosY = 160f;
		Sun = Kit.Add<SunRays>(sun);
		Sun.ray = ray;
		Sun.howManyRays = 8;
		Sun.sineWaveSpeed = 1f;
		Sun.sineWaveGap = 0.5f;
		Sun.rotationSpeed = 10f;
	}
}
