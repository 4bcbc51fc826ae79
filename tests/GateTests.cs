/*
 * Tests for the start-up and gate scenes: each loads a scene with Play.Load, drives it with
 * Play.Run script lines (waits, taps, drags, pushes), then checks the printed lines,
 * Host.CurrentScene and object state. The helpers read what the parent gate asks for. Asked turns
 * the question text into key numbers, KeyNumbered finds the Key with that number, and DragTo turns
 * two object names into a drag command between their screen points. GateData is looked up again
 * after each load, and lines it prints from another thread are polled with WaitFor rather than
 * checked at once. Most sections end with Play.NoErrors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Parse;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// G1-G4: splash, intro movie, parent gate, Parse.
public class GateTests
{
	/// <summary>
	/// Index plus one is the key number, so "Three" at index 2 gives 3; a word missing from the
	/// list gives IndexOf -1, so 0.
	/// </summary>
	static readonly string[] Numbers = { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine" };

	// The key numbers the question asks for, in its order.
	static List<int> Asked()
	{
		// Only the text after the first ':' is read; with no colon IndexOf gives -1 and
		// Substring(0) keeps the whole text. Splitting on spaces, commas and full stops with
		// empties dropped means "Two, Five." gives [2, 5].
		string question = GameObject.Find("Question").GetComponent<Text>().text;
		List<int> asked = new List<int>();
		foreach (string word in question.Substring(question.IndexOf(':') + 1).Split(new[] { ' ', ',', '.' }, StringSplitOptions.RemoveEmptyEntries))
		{
			asked.Add(Array.IndexOf(Numbers, word) + 1);
		}
		return asked;
	}

	static GameObject KeyNumbered(int number)
	{
		// Returns the first Key with that number, or null; callers use the result at once, so a
		// missing key fails the test with an exception.
		foreach (Key key in Object.FindObjectsOfType<Key>())
		{
			if (key.KeyNumber == number)
			{
				return key.gameObject;
			}
		}
		return null;
	}

	// Drags the named object's collider to the screen point of another object.
	static void DragTo(string name, string target)
	{
		// Both points are nullable: if either object has no screen point, .Value throws and the
		// test fails here.
		Vector2 from = Kit.ScreenPointOf(name).Value, to = Kit.ScreenPointOf(target).Value;
		// Invariant culture keeps '.' as the decimal separator in the command whatever the
		// machine's culture.
		Play.Run(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3} 0.5", from.x, from.y, to.x, to.y));
	}

	static GateData Data()
	{
		// Found again on every call, so after a new Play.Load it is the new scene's GateData.
		return GameObject.Find("ParentGateData").GetComponent<GateData>();
	}

	// GateData goes on on a thread-pool thread: wait for its line.
	static void WaitFor(string line)
	{
		// SpinUntil polls for up to 5000 ms and gives false on timeout, which fails with the
		// missing line in the message.
		Assert.True(SpinWait.SpinUntil(() => Play.Printed(line), 5000), "not printed: " + line);
	}

	[Fact]
	public void SplashGoesOnToTheStorybook()
	{
		Play.Load("Splash");
		Play.Run("wait 2.5");
		Assert.True(Play.Printed("Splash: Start"));
		Assert.Equal("MainScene", Host.CurrentScene);
		Assert.NotNull(Object.FindObjectOfType<MainLoop>());
		Play.NoErrors();
	}

	[Fact]
	public void IntroPlaysTheMovieHidesTheRedTextureAndGoesOnOrIsSkipped()
	{
		Play.Load("Ident");
		GameObject red = Object.FindObjectOfType<Ident>().redTexture;
		// At 0.4 s the movie has started and the red texture still shows; by 0.6 s it is hidden.
		Play.Run("wait 0.4");
		Assert.True(Play.Printed("movie Ladybird.mp4"));
		Assert.True(red.activeSelf);
		Play.Run("wait 0.2");
		Assert.False(red.activeSelf);
		// Still in Ident at 2.9 s and in MainScene by 3.2 s: the scene changes at about three
		// seconds.
		Play.Run("wait 2.3");
		Assert.Equal("Ident", Host.CurrentScene);
		Play.Run("wait 0.3");
		Assert.Equal("MainScene", Host.CurrentScene);
		Play.NoErrors();

		Play.Load("Ident");
		Play.Run("wait 0.2", "tap Skip", "wait 0.1");
		Assert.True(Play.Printed("Ident: OnUserSkip"));
		Assert.Equal("MainScene", Host.CurrentScene);
		Assert.Equal(1, Play.Count("scene load MainScene"));
		Play.NoErrors();

		Play.Load("Ident"); // skipped as the three seconds run out: one load
		// A skip at 2.93 s lands just before the timed change; the count of 1 checks that the skip
		// and the timer do not both load MainScene.
		Play.Run("wait 2.93", "tap Skip", "wait 0.5");
		Assert.True(Play.Printed("Ident: OnUserSkip"));
		Assert.Equal("MainScene", Host.CurrentScene);
		Assert.Equal(1, Play.Count("scene load MainScene"));
		Play.NoErrors();
	}

	[Fact]
	public void MoreAppsGateOpensWithTheAskedKeysInOrder()
	{
		Play.Load("MainScene");
		Play.Run("wait 2", "tap More Apps", "wait 2");
		Assert.Equal("ParentGate", Host.CurrentScene);
		List<int> asked = Asked();
		Assert.Equal(3, asked.Count);
		foreach (int number in asked)
		{
			GameObject key = KeyNumbered(number);
			// Checked before each drag, so the gate must not open before the last asked key is in.
			Assert.False(Play.Printed("scene load CrossSale"));
			DragTo(key.name, "KeyHole");
			Assert.False(key.activeSelf);
		}
		Play.Run("wait 0.2");
		Assert.Equal("CrossSale", Host.CurrentScene);
		Assert.Equal(1, Play.Count("scene load CrossSale"));
		Assert.False(Play.Printed("url "));
		Play.NoErrors();
	}

	[Fact]
	public void GateWrongKeyOrQuitLoadsTheFailSceneAndAMissedDropDoesNothing()
	{
		Play.Load("ParentGate");
		Play.Run("wait 0.2");
		List<int> asked = Asked();
		// Dropped on the question, not the keyhole: a missed drop, so the key stays shown and
		// nothing is reported as dropped.
		DragTo(KeyNumbered(asked[0]).name, "Question");
		Assert.False(Play.Printed("Dropped something"));
		Assert.True(KeyNumbered(asked[0]).activeSelf);
		// Any key other than the first one asked is wrong: Key 4 when the first asked key is named
		// Key 3, otherwise Key 3.
		GameObject wrong = GameObject.Find(KeyNumbered(asked[0]).name == "Key 3" ? "Key 4" : "Key 3"); // where the book's Start will be
		DragTo(wrong.name, "KeyHole");
		Play.Run("wait 0.2");
		Assert.True(Play.Printed("The fail scene is MainScene"));
		Assert.Equal("MainScene", Host.CurrentScene);
		Play.Run("wait 1");
		Assert.False(Play.Printed("Button_Start OnTap")); // the drag's touch was the gate's, not the book's

		Play.Load("ParentGate");
		Play.Run("wait 0.2", "tap Quit", "wait 0.2");
		Assert.Equal("MainScene", Host.CurrentScene);
		Assert.False(Play.Printed("Dropped something"));
		Play.NoErrors();
	}

	[Fact]
	public void NoParentGateLetsThroughAtOnceAfterTheLink()
	{
		Play.Load("ParentGate");
		// Set right after the load and before the first wait; CrossSale must then be loaded within
		// 0.2 s with no keys dragged.
		Data().noParentGate = true;
		Data().currentSuccessURL = "https://store.example/app/more";
		Play.Run("wait 0.2");
		Assert.Equal("CrossSale", Host.CurrentScene);
		// Host.Lines is locked because GateData can print from a thread-pool thread. The range
		// check needs the url line to be present (not -1) and no later than the CrossSale load.
		lock (Host.Lines)
		{
			Assert.InRange(Host.Lines.IndexOf("url https://store.example/app/more"), 0, Host.Lines.IndexOf("scene load CrossSale"));
		}

		Play.Load("ParentGate");
		Data().noParentGate = true;
		Data().emailAddress = "parents@books.example";
		Play.Run("wait 0.2");
		// The expected link shows the address and subject escaped, '@' as %40, ':' as %3A and
		// spaces as %20.
		Assert.True(Play.Printed("url mailto:parents%40books.example?subject=RE%3AEvdavio%20Pig%20Easter%20Hunt"));
		Assert.Equal("CrossSale", Host.CurrentScene);
		Play.NoErrors();
	}

	[Fact]
	public void ParseConfigFillsGateDataAndPushesAreHandled()
	{
		// The PARSE_CONFIG variable points at this temporary JSON file while Splash loads. The
		// finally block clears the variable and deletes the file even when WaitFor fails, so later
		// loads do not read this config.
		string config = Path.GetTempFileName(); // the Parse server's config file on this machine
		File.WriteAllText(config, "{\"AndroidApplicationAd\": \"snow_banner\", \"AndroidApplicationAdURL\": \"https://ads.example/snow\",\n"
			+ " \"AndroidCrossSaleAd1\": \"stars_banner\", \"AndroidCrossSaleAdURL1\": \"https://store.example/stars\", \"BucketURL\": \"https://bucket.example/\"}");
		Environment.SetEnvironmentVariable("PARSE_CONFIG", config);
		try
		{
			Play.Load("Splash");
			Play.Run("wait 2.5");
			WaitFor("Data is snow_banner https://ads.example/snow");
		}
		finally
		{
			Environment.SetEnvironmentVariable("PARSE_CONFIG", null);
			File.Delete(config);
		}
		// The config keys ending in 1 fill index 0 of the cross-sale arrays.
		Assert.Equal("stars_banner", Data().crossSaleAds[0]);
		Assert.Equal("https://store.example/stars", Data().crossSaleAdURLs[0]);
		Assert.Equal("https://bucket.example/", Data().bucketURL);

		Play.Run("push {\"alert\":\"Merry Christmas\",\"badge\":1}");
		Assert.True(Play.Printed("alert : Merry Christmas"));
		// The dump of the push lists each key on its own line, four spaces in, between braces.
		Assert.True(Play.Printed("Data Received: Custom Data = {\n    alert : Merry Christmas\n    badge : 1\n}\n"));
		Play.NoErrors();

		Play.Load("ParentGate");
		// Server values are cleared after ParentGate loads; its config fetch during the wait then
		// fails and ApplicationAd stays null.
		ParseConfig.SetServerValues(null);
		Play.Run("wait 0.1");
		WaitFor("Failed to retrieve config");
		Assert.Null(Data().ApplicationAd);
	}
}
