using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The Breeding scene, and the Title and Debug buttons that load it, through the stand-in player.
public class BreedingTests
{
	public BreedingTests() { Fresh.Start(); }

	private static RoomManager Room { get { return Player.Find<RoomManager>(); } }

	private static string[] Shown(Component parent)
	{
		return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).gameObject)
			.Where(o => o.activeSelf).Select(o => o.name).ToArray();
	}

	private static string ButtonText(Button button) { return button.GetComponentInChildren<Text>().text; }

	// The room with a slime that has done its first bounce.
	private static void LoadWithSlime()
	{
		Global.Instance.ChangeMonster(MonsterId.ID.SLIME, false);
		Player.Load("Breeding");
		Player.Do("wait 0.3");
	}

	[Fact]
	public void TitleStartsTheGameInARoomWithTheSavedMonsterAndDecorationAndNoEnemy()
	{
		Global.Instance.ChangeMonster(MonsterId.ID.BUG, false);
		Fresh.Save.mCurrentDecorationId = (int)DecorationId.ID.STATUE;
		Player.Load("Title");
		Player.Do("TitleManager.GoBreedingScene");
		Assert.Equal("Breeding", FrameLoop.SceneName);
		Assert.Equal((MonsterId.ID.BUG, MonsterId.ID.ZERO), (Room.GetMyMonsterId(), Room.GetEnemyId()));
		Assert.Equal(new[] { "DECO_STATUE" }, Shown(Room.DECORATION));
		Assert.False(Room.BTN_BATTLE.BUTTON.interactable);
	}

	[Fact]
	public void DebugScreenshot2DataShowsTheSlimeAndALevel26Scorpion()
	{
		Player.Load("Debug");
		Player.Do("DebugManager.SetScreenshot2Data");
		Assert.Equal((MonsterId.ID.SLIME, MonsterId.ID.SCORPION), (Room.GetMyMonsterId(), Room.GetEnemyId()));
		Assert.Equal(new[] { "DECO_FRIDGE" }, Shown(Room.DECORATION));
		Assert.True(Room.BTN_BATTLE.BUTTON.interactable);
		Assert.Equal("Lv.26", ButtonText(Room.BTN_BATTLE.BUTTON));
	}

	[Fact]
	public void DebugWarpsSetTheResumeTimeAndTheEncounterBringsANewEnemy()
	{
		long now = TimeUtil.GetUnixTime(System.DateTime.Now);
		Global.Instance.ChangeMonster(MonsterId.ID.SLIME, false);
		Player.Load("Debug");
		Player.Do("DebugManager.EditWarpTime 010203");
		Player.Do("DebugManager.DoWarp");
		Assert.Equal("Breeding", FrameLoop.SceneName);
		Assert.InRange(now - Fresh.Save.mResumeTime, 3723, 3725);
		Player.Load("Debug");
		Player.Do("DebugManager.DoWarpMaxEnergy");
		Assert.InRange(now - Fresh.Save.mResumeTime, 4990, 4992);
		Player.Load("Debug");
		Player.Do("DebugManager.DoWarpEvolution");
		Assert.InRange(now - Fresh.Save.mResumeTime, 999999999, 1000000001);

		Global.Instance.GetEnemyData().InitDataByLevel(MonsterId.ID.SPIDER, 3);
		Player.Load("Debug");
		Player.Do("DebugManager.EncountEnemy");
		EnemyData enemy = Global.Instance.GetEnemyData();
		Assert.NotEqual(MonsterId.ID.ZERO, Room.GetEnemyId());
		Assert.Equal((Room.GetEnemyId(), 0), (enemy.GetMonsterId(), Fresh.Save.mEnemyWaitTime));
		Assert.True(enemy.GetLife() > 0 && Room.BTN_BATTLE.BUTTON.interactable);
		Assert.Equal("Lv." + enemy.GetLevel(), ButtonText(Room.BTN_BATTLE.BUTTON));
	}

	[Fact]
	public void DebugEvolvesToTheEditedIdAndEntersItInTheDatabase()
	{
		Player.Load("Debug");
		Button evolution = Player.Find<DebugManager>().BTN_EVOLUTION;
		Player.Do("DebugManager.EditEvolutionId 176");
		Assert.Equal("なしに進化", ButtonText(evolution));
		Player.Do("DebugManager.EditEvolutionId 10");
		Assert.Equal("サソリに進化", ButtonText(evolution));
		Player.Do("DebugManager.DoEvolution");
		Assert.Equal(MonsterId.ID.SCORPION, Room.GetMyMonsterId());
		Assert.True(Fresh.Save.GetDatabaseBreedFlg(MonsterId.ID.SCORPION));
		Assert.Equal(MonsterId.ID.SCORPION, Global.Instance.GetShareData().mGetNewDatabase);
	}

	[Fact]
	public void FeedingTakesThreeBitesAndTheFoodIsGoneAfter2Point5Seconds()
	{
		LoadWithSlime();
		Assert.Equal(true, Player.Do("RoomManager.GiveFood APPLE"));
		Assert.Equal(new[] { "Voxels/Foods/Apple/Apple1(Clone)" }, Shown(Room.FOOD));
		Assert.Equal(false, Player.Do("RoomManager.GiveFood MEAT"));
		Player.Do("wait 1");
		Assert.Equal(new[] { "Voxels/Foods/Apple/Apple2(Clone)" }, Shown(Room.FOOD));
		Player.Do("wait 0.8");
		Assert.Equal(new[] { "Voxels/Foods/Apple/Apple3(Clone)" }, Shown(Room.FOOD));
		Player.Do("wait 0.8");
		Assert.Empty(Shown(Room.FOOD));
		Assert.Equal(3, AudioSource.OneShots.Count(s => s == "Sounds/SE_EAT"));
		Assert.True(Room.IsMonsterFreeTime(true));
	}

	[Theory]
	[InlineData(StatusId.ID.HP, null)]
	[InlineData(StatusId.ID.POWER, "DUMBBELL")]
	[InlineData(StatusId.ID.INTELLIGENCE, "PENCIL")]
	[InlineData(StatusId.ID.VITALITY, "BALL")]
	[InlineData(StatusId.ID.MENTAL, "BOOK")]
	[InlineData(StatusId.ID.SPEED, null)]
	public void TrainingShowsItsGoodInFrontOfTheBusyMonsterUntilDone(StatusId.ID status, string good)
	{
		LoadWithSlime();
		Assert.Equal(true, Player.Do("RoomManager.DoTraining " + status));
		Assert.Equal(good == null ? new string[0] : new[] { good }, Shown(Room.GOODS));
		if (good != null)
		{
			float monsterX = Room.MONSTER.transform.localPosition.x + (Room.MONSTER.IsLeft() ? -1 : 1);
			Assert.InRange(((Component)typeof(Goods).GetField(good).GetValue(Room.GOODS)).transform.localPosition.x, monsterX - 0.5f, monsterX + 0.5f);
		}
		Assert.False(Room.IsMonsterFreeTime(true));
		Player.Do("wait 4");
		Assert.Empty(Shown(Room.GOODS));
		Assert.True(Room.IsMonsterFreeTime(true));
	}

	[Fact]
	public void ShitGrowsInAndShrinksAwayOrComesAndGoesAtOnce()
	{
		LoadWithSlime();
		Assert.Equal(true, Player.Do("RoomManager.AppearanceShit false"));
		Assert.True(Room.IsExistShit());
		Assert.Equal(0f, Room.SHIT.transform.localScale.x);
		Player.Do("wait 0.6");
		Assert.Equal(1f, Room.SHIT.transform.localScale.x);
		Player.Do("RoomManager.DisappearanceShit false");
		Assert.False(Room.IsExistShit());
		Assert.True(Room.SHIT.gameObject.activeSelf);
		Player.Do("wait 0.6");
		Assert.False(Room.SHIT.gameObject.activeSelf);

		Player.Do("RoomManager.AppearanceShit true");
		Assert.Equal((true, 1f), (Room.SHIT.gameObject.activeSelf, Room.SHIT.transform.localScale.x));
		Player.Do("RoomManager.DisappearanceShit true");
		Assert.False(Room.SHIT.gameObject.activeSelf);
	}

	[Fact]
	public void TheMonsterAndTheEnemyChangeAndAreReleased()
	{
		LoadWithSlime();
		Player.Do("RoomManager.ChangeMonster BUG");
		Room.ChangeEnemy(MonsterId.ID.SPIDER, 3);
		Assert.Equal((MonsterId.ID.BUG, MonsterId.ID.SPIDER), (Room.GetMyMonsterId(), Room.GetEnemyId()));
		Assert.Equal("Lv.3", ButtonText(Room.BTN_BATTLE.BUTTON));
		Player.Do("RoomManager.ReleaseMonster");
		Player.Do("RoomManager.ReleaseEnemy");
		Assert.False(Room.BTN_BATTLE.BUTTON.interactable);
		Player.Do("wait 0.6");
		Assert.Equal((MonsterId.ID.ZERO, MonsterId.ID.ZERO), (Room.GetMyMonsterId(), Room.GetEnemyId()));
		Assert.Equal(2, AudioSource.OneShots.Count(s => s == "Sounds/SE_ESCAPE"));
	}

	[Fact]
	public void TheHourglassStopsTheMonsterAndTheFieldChanges()
	{
		LoadWithSlime();
		Player.Do("RoomManager.ChangeDecoration HOURGLASS");
		Assert.Equal(new[] { "DECO_HOURGLASS" }, Shown(Room.DECORATION));
		float x = Room.MONSTER.transform.localPosition.x;
		Player.Do("wait 2");
		Assert.Equal(x, Room.MONSTER.transform.localPosition.x);
		Assert.Equal(true, Player.Do("RoomManager.DoTraining HP"));
		Player.Do("wait 3");
		Assert.True(Room.IsMonsterFreeTime(true));
		Player.Do("RoomManager.ChangeDecoration TV");
		Player.Do("wait 1");
		Assert.NotEqual(x, Room.MONSTER.transform.localPosition.x);

		Player.Do("RoomManager.ChangeField ZERO");
		Assert.Empty(Shown(Room.FIELD));
		Player.Do("RoomManager.ChangeField PLAIN");
		Assert.Equal(new[] { "FIELD_PLAIN" }, Shown(Room.FIELD));
	}

	[Fact]
	public void TheMonsterDiesToAGrave()
	{
		LoadWithSlime();
		Player.Do("RoomManager.DoDeathAction");
		Assert.Equal(MonsterId.ID.GRAVE, Room.GetMyMonsterId());
		Assert.Equal(false, Player.Do("RoomManager.GiveFood APPLE"));
	}

	[Fact]
	public void ATapBouncesTheMonsterAndIsCountedAndTheBackKeyGoesToTitle()
	{
		LoadWithSlime();
		Player.Do("BreedingManager.TapMonster");
		Assert.Equal(1, Fresh.Save.mTapNum);
		Assert.False(Room.IsMonsterFreeTime(true));
		Assert.Equal(new[] { "Sounds/SE_MONSTER_VOICE" }, AudioSource.OneShots);
		Player.Do("key Escape");
		Assert.Equal("Title", FrameLoop.SceneName);
	}
}
