// What each scene holds, as the Unity editor would have laid it out: art is blank named textures, styles are left empty.
using System;

using UnityEngine;

public static class Scenes
{

	/// <summary>
	/// Each entry only creates objects and sets their fields. Player.Frame runs it after clearing
	/// the old objects, then broadcasts Main and Start to them.
	/// </summary>
	public static void Register()
	{
		Player.scenes["Load"] = delegate { Add<Load>("Load").loadArt = Art("loadArt"); };
		Player.scenes["MainMenu"] = delegate
		{
			Add<ShowTotal>("ShowTotal");
			// The rects use the player's top-left pixels on an 854 by 480 screen. MoreGames spans
			// x 20 to 170 and y 380 to 460, so the test's "click 95 420" hits it. Quit spans x 684
			// to 834, hit by "click 759 420".
			Add<MoreGames>("MoreGames").gameObject.AddComponent<Collider>().rect = new Rect(20, 380, 150, 80);
			Add<QuitMe>("Quit").gameObject.AddComponent<Collider>().rect = new Rect(684, 380, 150, 80);
		};
		Player.scenes["LoadMain"] = delegate { Loader("MainMenu"); };
		Player.scenes["LoadGP"] = delegate { Loader("Single"); };
		Player.scenes["NetCheck"] = delegate
		{
			NetCheck check = Add<NetCheck>("NetCheck");
			check.sceneName = "Online";
			check.loadArt = Art("loadArt");
		};
		Player.scenes["Single"] = delegate { Game(false, false); };
		Player.scenes["CPU"] = delegate { Game(true, false); };
		Player.scenes["Online"] = delegate { Game(true, true); };
	}

	private static T Add<T>(string name) where T : Component, new()
	{
		// The new GameObject adds itself to Player.objects, so it belongs to the scene being
		// built.
		return new GameObject(name).AddComponent<T>();
	}

	private static Texture Art(string name)
	{
		return new Texture { name = name };
	}

	private static GameObject Text(string name, string text)
	{
		GameObject o = new GameObject(name);
		o.AddComponent<TextMesh>().text = text;
		return o;
	}

	private static void Loader(string sceneName)
	{
		LoadGP loader = Add<LoadGP>("LoadGP");
		loader.sceneName = sceneName;
		loader.loadArt = Art("loadArt");
	}

	/// <summary>
	/// Single passes (false, false), CPU passes (true, false) and Online passes (true, true). The
	/// multiplayer parts are added only when the first flag is set.
	/// </summary>
	private static void Game(bool multiPlayer, bool multiOnline)
	{
		GameObject book = new GameObject("Book");
		// The book spans x 277 to 577 and y 90 to 390; its centre, 427 240, is the tests' BookTap.
		book.AddComponent<Collider>().rect = new Rect(277, 90, 300, 300);
		// Once played, the animation reports isPlaying for 0.5 s of game time.
		book.AddComponent<Animation>().length = 0.5f;
		GameObject spinner = Text("Spinner", String.Empty);
		// The spinner is the only object given a tag in these scenes.
		spinner.tag = "score";
		spinner.AddComponent<Animation>();
		spinner.AddComponent<NumberSpinner>();
		Add<Ads>("Ads");
		Add<Ads>("VideoAds");
		ScoreCounter counter = Add<ScoreCounter>("GamePlay");
		counter.book = book;
		counter.score = Text("Score", "0");
		counter.bookwala = Text("Runs", "0");
		counter.wicket = Text("Wickets", "0/5");
		counter.bookKeUpar = Text("Balls", String.Empty);
		counter.multiPlayer = multiPlayer;
		counter.instruction = Art("instruction");
		counter.finalScore = Art("finalScore");
		counter.wicketDown = Art("wicketDown");
		if (multiPlayer)
		{
			// MultiPC sits on the same GamePlay object as ScoreCounter. Its myScore is the very
			// Score text object that the counter writes.
			MultiPC match = counter.gameObject.AddComponent<MultiPC>();
			match.multiOnline = multiOnline;
			match.targetScorer = Text("Target", String.Empty);
			match.myScore = counter.score;
			match.winTexture = Art("win");
			match.lostTexture = Art("lost");
		}
	}

}
