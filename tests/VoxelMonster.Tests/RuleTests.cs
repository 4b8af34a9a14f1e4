/*
 * These tests check the game's rules against static singletons (Global, RandomManager, LogManager,
 * AudioSource, AdMobManager) that outlive a single test, so the assembly attribute turns off
 * parallel runs and every test class constructor calls Fresh.Start. Fresh points
 * persistentDataPath at a new empty temp folder, drops the cached Global so the next access
 * reloads from that folder, and clears the recorded sounds, URLs, quit flag and ad requests.
 * Monster tests build a monster with NewMonster and step it with Run at a fixed 1/30 s frame.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared static state (the save, the sounds, the screen): each test starts from a fresh save folder.
public static class Fresh
{
	/// <summary>
	/// Goes through Global.Instance on every read, so after NewGlobal it returns the data reloaded
	/// from disk rather than the old object.
	/// </summary>
	public static SaveData Save { get { return Global.Instance.GetSaveData(); } }

	public static void Start()
	{
		// A new subdirectory has no save file, so the next Global starts from defaults: an EGG
		// monster and zero taps.
		Application.persistentDataPath = Directory.CreateTempSubdirectory("vm").FullName;
		// Must come after the path change, because the cached Global still holds the previous
		// test's data until it is dropped.
		NewGlobal();
		AudioSource.OneShots.Clear();
		Application.OpenedURLs.Clear();
		Application.Quitted = false;
		AdMobManager.Instance.Requests.Clear();
	}

	// The next Global.Instance reads the save folder again, as at the game's start.
	public static void NewGlobal()
	{
		// GetField returns null if the private field is renamed, and then SetValue throws a
		// NullReferenceException.
		typeof(Global).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}

public class RuleTests
{
	private const float FRAME = 1 / 30f;

	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test.
	/// </summary>
	public RuleTests() { Fresh.Start(); }

	[Fact]
	public void ColourIntsBecomeColours()
	{
		// The digits after the leading 1 split into 255, 128 and 000, which become 1, 128/255 and
		// 0, with alpha 1.
		Global.Instance.ChangeBoardColor(1255128000, false);
		Color c = Global.Instance.GetBoardColor();
		Assert.Equal((1f, 128 / 255f, 0f, 1f), (c.r, c.g, c.b, c.a));
	}

	[Fact]
	public void SaveThenLoadFromTheFolder()
	{
		Assert.Equal(MonsterId.ID.EGG, Fresh.Save.GetMonsterId());
		Fresh.Save.mTapNum = 42;
		Fresh.Save.SetDatabaseKillFlg(MonsterId.ID.SPIDER, true);
		Global.Instance.SetEnglishFlg(true);
		Global.Instance.ChangeFontColor(1001002003, true);
		// Every value below is read back from the folder, so each assert passes only if the
		// earlier calls wrote it to disk.
		Fresh.NewGlobal();
		Assert.Equal(42, Fresh.Save.mTapNum);
		Assert.True(Fresh.Save.GetDatabaseKillFlg(MonsterId.ID.SPIDER));
		Assert.True(Global.Instance.IsEnglish());
		Assert.Equal(1001002003, Fresh.Save.mFontColor);
		// A new folder brings the tap count back to 0, so no data carries over between folders.
		Fresh.Start();
		Assert.Equal(0, Fresh.Save.mTapNum);
	}

	[Fact]
	public void ChangeMonsterEntersOnlyNewMonstersInTheDatabase()
	{
		// With false, FATBUG is not entered in the database.
		Global.Instance.ChangeMonster(MonsterId.ID.FATBUG, false);
		Assert.False(Fresh.Save.GetDatabaseBreedFlg(MonsterId.ID.FATBUG));
		Fresh.Save.SetDatabaseKillFlg(MonsterId.ID.SPIDER, true);
		// SPIDER already has its kill flag, so it is not new and mGetNewDatabase stays ZERO.
		Global.Instance.ChangeMonster(MonsterId.ID.SPIDER, true);
		Assert.Equal(MonsterId.ID.ZERO, Global.Instance.GetShareData().mGetNewDatabase);
		Global.Instance.ChangeMonster(MonsterId.ID.BUG, true);
		Assert.True(Fresh.Save.GetDatabaseBreedFlg(MonsterId.ID.BUG));
		Assert.Equal(MonsterId.ID.BUG, Global.Instance.GetShareData().mGetNewDatabase);
		Assert.Equal(MonsterId.ID.BUG, Global.Instance.GetMonsterParam().mMonsterId);
	}

	[Fact]
	public void DatabaseRatioCountsBredOrKilledIdsOneTo175()
	{
		Fresh.Save.SetDatabaseBreedFlg(MonsterId.ID.ZERO, true);
		Fresh.Save.SetDatabaseBreedFlg(MonsterId.ID.BUG, true);
		Fresh.Save.SetDatabaseKillFlg(MonsterId.ID.BUG, true);
		Fresh.Save.SetDatabaseKillFlg((MonsterId.ID)175, true);
		// ZERO is left out and 175 is counted, and BUG counts once despite both flags, which gives
		// 2/175, checked to 6 decimal places.
		Assert.Equal(2 / 175f, DatabaseMaster.CalcDatabaseRatio(Fresh.Save, GroupId.ID.ZERO), 6);
	}

	[Fact]
	public void SeededNumbersRepeatAndTheNextUnseededCallResetsTheSeed()
	{
		Assert.Equal(RandomManager.Instance.GetRandBySeed(5), RandomManager.Instance.GetRandBySeed(5));
		Assert.Equal(RandomManager.Instance.GetIntRandBySeed(0, 1000, 9), RandomManager.Instance.GetIntRandBySeed(0, 1000, 9));
		// GetRandBySeed(5) returns the first value of Unity's generator after seeding it with 5.
		// The GetRand call that follows does not return the second value of that sequence.
		UnityEngine.Random.seed = 5;
		float first = UnityEngine.Random.value, second = UnityEngine.Random.value;
		Assert.Equal(first, RandomManager.Instance.GetRandBySeed(5));
		Assert.NotEqual(second, RandomManager.Instance.GetRand());
	}

	[Fact]
	public void LogKeepsTheLastFiveMessages()
	{
		// Seven messages go in and only the five newest remain, so m0 and m1 are dropped first.
		for (int i = 0; i < 7; i++) LogManager.Instance.Log("m" + i);
		Assert.Equal(new[] { "m2", "m3", "m4", "m5", "m6" }, LogManager.Instance.Messages);
	}

	[Fact]
	public void EffectShowsItsFramesInOrderThenHidesAll()
	{
		Effect effect = new GameObject("effect").AddComponent<Effect>();
		effect.VOXELS = new GameObject("voxels");
		// There are 21 frames so that every index LEAF uses exists.
		effect.OBJ_LIST = Enumerable.Range(0, 21).Select(i => new GameObject("frame" + i)).ToList();
		FrameLoop.Settle();
		Assert.DoesNotContain(effect.OBJ_LIST, o => o.activeSelf);
		effect.PlayEffect(EffectId.ID.LEAF);
		var shown = new System.Collections.Generic.List<int>();
		for (int i = 0; i < 5; i++)
		{
			shown.Add(effect.OBJ_LIST.FindIndex(o => o.activeSelf));
			effect.UpdateEffect(0.1f);
		}
		// LEAF steps through frames 15, 16, 17, 16 at 0.1 s each. FindIndex returns -1 once every
		// frame is hidden.
		Assert.Equal(new[] { 15, 16, 17, 16, -1 }, shown);
	}

	private static Monster NewMonster(MonsterId.ID id)
	{
		Monster monster = new GameObject("monster").AddComponent<Monster>();
		// Settles before ChangeMonster so the component's own setup runs first.
		FrameLoop.Settle();
		monster.ChangeMonster(id, false);
		monster.ChangeLeftFlg(false, true);
		return monster;
	}

	private static void Run(Monster monster, float seconds)
	{
		// Code that reads Time.deltaTime sees the same step as the argument.
		Time.deltaTime = FRAME;
		// Float accumulation can add one frame, so 0.5 s runs about 15 or 16 frames.
		for (float t = 0; t < seconds; t += FRAME) monster.UpdateMonster(FRAME);
	}

	[Fact]
	public void MonsterWalksTurnsAtTheEdgeAndAnEggStaysStill()
	{
		Monster slime = NewMonster(MonsterId.ID.SLIME);
		slime.transform.localPosition = new Vector3(2.9f, 0, 0);
		Run(slime, 0.5f);
		// Starting at 2.9 and walking right, the slime stops at 3 and turns left.
		Assert.Equal(3f, slime.transform.localPosition.x);
		Assert.True(slime.IsLeft());
		Run(slime, 2f);
		// Two more seconds bring it back between 2 and 2.9 with its y rotation at 0.
		Assert.InRange(slime.transform.localPosition.x, 2f, 2.9f);
		Assert.Equal(0f, slime.transform.localEulerAngles.y);

		Monster egg = NewMonster(MonsterId.ID.EGG);
		// An egg given a rotation still does not move and is free after 2 s.
		egg.DoRotate(4);
		Run(egg, 2f);
		Assert.Equal(0f, egg.transform.localPosition.x);
		Assert.True(egg.IsFreeTime(true));
	}

	[Fact]
	public void MonsterAttackKeepsItBusyAndSoundsEachHit()
	{
		Monster slime = NewMonster(MonsterId.ID.SLIME);
		// The attack has 3 hits. SE_BOUND_BALL plays on each one, and SE_ZERO adds no sound, so
		// the total is 3.
		slime.DoAttack(0.8f, 0.8f, 0.4f, 3, SoundId.ID.SE_ZERO, SoundId.ID.SE_BOUND_BALL);
		Run(slime, 2.3f);
		// Still busy at 2.3 s and free by 2.5 s.
		Assert.False(slime.IsFreeTime(true));
		Run(slime, 0.2f);
		Assert.True(slime.IsFreeTime(true));
		Assert.Equal(3, AudioSource.OneShots.Count(s => s == "Sounds/SE_BOUND_BALL"));
		Assert.Equal(3, AudioSource.OneShots.Count);
	}
}
