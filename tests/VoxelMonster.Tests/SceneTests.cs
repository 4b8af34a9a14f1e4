/*
 * The PreTitle, Title, ColorEdit and Debug scenes are loaded by name with Player.Load and driven
 * with Player.Do. Player.Do takes manager method names plus "key", "wait" and "pause" commands.
 * Results are read from FrameLoop.SceneName, the scene managers' widgets, the recorded sounds,
 * URLs and ad requests, and from the save reloaded through Fresh.NewGlobal. Each test begins with
 * Fresh.Start, so saved values come only from the test itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The PreTitle, Title, ColorEdit and Debug scenes, through the stand-in player.
public class SceneTests
{
	public SceneTests() { Fresh.Start(); }

	/// <summary>
	/// Looked up on every use, so it always gives the manager of the scene loaded last.
	/// </summary>
	private static TitleManager Title { get { return Player.Find<TitleManager>(); } }

	[Fact]
	public void PreTitleSetsFullScreenAsksForAdsThenGoesToTitle()
	{
		// The saved full-screen flag becomes Screen.fullScreen and labels the banner request.
		Fresh.Save.mFullScreenFlg = true;
		Player.Load("PreTitle");
		Assert.Equal("Title", FrameLoop.SceneName);
		Assert.True(Screen.fullScreen);
		Assert.Equal(new[] { "banner (full screen)" }, AdMobManager.Instance.Requests);
		// With 1001 taps, PreTitle ends by requesting "interstitial 2".
		Fresh.Save.mTapNum = 1001;
		Player.Load("PreTitle");
		Assert.Equal("interstitial 2", AdMobManager.Instance.Requests.Last());
	}

	[Fact]
	public void TitleShowsTheInfoInBothLanguages()
	{
		// 3665 s is 1 h 1 m 5 s and shows as 1時間1分 with the seconds dropped. 7 of 175 ids gives
		// 4.00.
		Fresh.Save.mPlayTime = 3665;
		Fresh.Save.mTapNum = 12;
		for (int i = 1; i <= 7; i++) Fresh.Save.SetDatabaseBreedFlg((MonsterId.ID)i, true);
		Player.Load("Title");
		Assert.Contains("プレー時間：1時間1分\r\n　タップ回数：12\r\n　図鑑収集率：4.00", Title.TEXT_INFO.text);
		Assert.Equal("色変更", Title.TEXT_COLOR_BTN_LABEL.text);
		Player.Do("TitleManager.SwichLanguage");
		Assert.Contains("Play time\t1h1m\r\nTap num\t12\r\nDatabase\t4.00", Title.TEXT_INFO.text);
		Assert.Equal("Color", Title.TEXT_COLOR_BTN_LABEL.text);
		Assert.StartsWith("Credit", Title.TEXT_CREDIT.text);
	}

	[Fact]
	public void TitleShowsTheBoardColourTheMonsterTheDebugPanelAndTheFooterAfterTheFirstTap()
	{
		Global.Instance.ChangeBoardColor(1010020030, false);
		// A saved ZERO monster appears on Title as SLIME.
		Global.Instance.ChangeMonster(MonsterId.ID.ZERO, false);
		Player.Load("Title");
		Assert.Equal(Global.Instance.GetBoardColor(), Title.CAMERA.backgroundColor);
		Assert.Equal(MonsterId.ID.SLIME, Title.MONSTER.GetMonsterId());
		Assert.True(Title.DEBUG_PANEL.activeSelf);
		// With zero taps the debug panel shows and the footer stays hidden.
		Assert.False(Title.FOOTER.activeSelf);

		// One tap and the debug flag turned off show the footer and hide the panel.
		Fresh.Save.mTapNum = 1;
		Global.Instance.ChangeMonster(MonsterId.ID.BUG, false);
		Global.Instance.SetDebugFlg(false);
		Player.Load("Title");
		Assert.Equal(MonsterId.ID.BUG, Title.MONSTER.GetMonsterId());
		Assert.False(Title.DEBUG_PANEL.activeSelf);
		Assert.True(Title.FOOTER.activeSelf);
	}

	[Fact]
	public void TitleOpensAndClosesTheCreditPanel()
	{
		Player.Load("Title");
		Player.Do("TitleManager.OpenCreditPanel");
		Assert.True(Title.CREDIT_PANEL.activeSelf);
		Player.Do("TitleManager.CloseCreditPanel");
		Assert.False(Title.CREDIT_PANEL.activeSelf);
		// The two sounds must play in this order: open, then close.
		Assert.Equal(new[] { "Sounds/SE_POPUP_OPEN", "Sounds/SE_BUTTON" }, AudioSource.OneShots);
	}

	[Fact]
	public void TitleOpensTheOtherGamesAndReviewAddresses()
	{
		Player.Load("Title");
		Player.Do("TitleManager.GoMoreGames");
		Player.Do("TitleManager.GoReview");
		// Assert.Collection checks both the count and the order of the opened addresses.
		Assert.Collection(Application.OpenedURLs,
			url => Assert.EndsWith("id=jp.sollalia.brabeza.app.minutefrontier", url),
			url => Assert.EndsWith("id=jp.sollalia.brabeza.app.voxelmonster", url));
	}

	[Fact]
	public void TitleGoesToColorEditAndDebugAndTheBackKeyQuits()
	{
		Player.Load("Title");
		Player.Do("TitleManager.GoColorEditScene");
		Assert.Equal("ColorEdit", FrameLoop.SceneName);
		Player.Load("Title");
		Player.Do("TitleManager.GoDebugScene");
		Assert.Equal("Debug", FrameLoop.SceneName);
		Player.Load("Title");
		// Escape on Title quits the application.
		Player.Do("key Escape");
		Assert.True(Application.Quitted);
	}

	[Fact]
	public void TheCurtainFadesInPlayTimeCountsEachSecondAndPauseSaves()
	{
		Player.Load("Title");
		Image curtain = Title.IMAGE_CURTAIN;
		Player.Do("wait 0.2");
		// At 0.2 s the curtain is partly faded.
		Assert.InRange(curtain.color.a, 0.1f, 0.9f);
		Player.Do("wait 3");
		Assert.False(curtain.gameObject.activeSelf);
		// 3.2 s have passed, but only whole seconds count, so the play time is 3.
		Assert.Equal(3, Fresh.Save.mPlayTime);
		Player.Do("pause");
		// The reloaded save still shows 3, so pausing wrote the play time to disk.
		Fresh.NewGlobal();
		Assert.Equal(3, Fresh.Save.mPlayTime);
	}

	[Fact]
	public void ColorEditShowsTheSavedColoursAndBackToTitleSavesThePickedOnes()
	{
		// 1000000255 is blue, (0, 0, 1), which is the colour the title button's back image shows.
		Global.Instance.ChangeFontColor(1000000255, false);
		Player.Load("ColorEdit");
		ColorEditManager edit = Player.Find<ColorEditManager>();
		Assert.Equal(Global.Instance.GetBoardColor(), edit.IMG_BACKGROUND.color);
		Assert.Equal(new Color(0, 0, 1), edit.IMG_TITLE_BUTTON_BACK.color);
		Player.Do("wait 0.1");
		// The board is the edit target at first, so its button is disabled.
		Assert.False(edit.BTN_BOARD.interactable);
		// This changes the background, and the later text edit leaves the background red.
		Player.Do("ColorEditManager.ColorChange 1,0,0");
		Player.Do("ColorEditManager.SetEditTargetToText");
		Assert.True(edit.BTN_BOARD.interactable);
		// Switching to text loads the saved font colour into the picker.
		Assert.Equal(new Color(0, 0, 1), edit.COLOR_PICKER.color);
		Player.Do("ColorEditManager.ColorChange 0,1,0");
		Assert.Equal(new Color(1, 0, 0), edit.IMG_BACKGROUND.color);
		Player.Do("ColorEditManager.GoTitleScene");
		Assert.Equal("Title", FrameLoop.SceneName);
		Fresh.NewGlobal();
		// Red and green save as 1255000000 and 1000255000.
		Assert.Equal((1255000000, 1000255000), (Fresh.Save.mBoardColor, Fresh.Save.mFontColor));
	}

	[Fact]
	public void ColorEditDefaultColourRestoresAndSavesTheDefaultsAndTheBackKeyGoesBack()
	{
		Global.Instance.ChangeBoardColor(1001001001, true);
		Player.Load("ColorEdit");
		Player.Do("ColorEditManager.SetDefaultColor");
		// The default board colour is (0, 128, 255), saved as 1000128255. The default font is
		// white, saved as 1255255255.
		Assert.Equal(new Color(0, 128 / 255f, 1), Player.Find<ColorEditManager>().IMG_BACKGROUND.color);
		Fresh.NewGlobal();
		Assert.Equal((1000128255, 1255255255), (Fresh.Save.mBoardColor, Fresh.Save.mFontColor));
		Player.Do("key Escape");
		// Escape on ColorEdit returns to Title.
		Assert.Equal("Title", FrameLoop.SceneName);
	}

	[Fact]
	public void DebugWarpTimeEditReadsHhmmssAndAnUnreadableEntryDisablesTheWarp()
	{
		Player.Load("Debug");
		Button warp = Player.Find<DebugManager>().BTN_WARP;
		// "010203" reads as hhmmss, which is 1 h 2 m 3 s.
		Player.Do("DebugManager.EditWarpTime 010203");
		Assert.Equal("1時間2分3秒後にワープ", warp.GetComponentInChildren<Text>().text);
		Assert.True(warp.interactable);
		// "1h" is not hhmmss, so the label goes back to 時間ワープ and the warp button is disabled.
		Player.Do("DebugManager.EditWarpTime 1h");
		Assert.Equal("時間ワープ", warp.GetComponentInChildren<Text>().text);
		Assert.False(warp.interactable);
	}

	[Fact]
	public void DebugDeletesTheSaveDataAndGoesBackToTitle()
	{
		Fresh.Save.mTapNum = 5;
		Global.Instance.ChangeMonster(MonsterId.ID.BUG, true);
		Player.Load("Debug");
		Player.Do("DebugManager.DeleteSaveData");
		// Deleting the save restores the defaults and clears the database flags.
		Assert.Equal((0, MonsterId.ID.EGG), (Fresh.Save.mTapNum, Fresh.Save.GetMonsterId()));
		Assert.False(Fresh.Save.GetDatabaseBreedFlg(MonsterId.ID.BUG));
		Player.Do("DebugManager.GoTitleScene");
		Assert.Equal("Title", FrameLoop.SceneName);
	}

	[Fact]
	public void DebugDemoMovieDataShowsOnTitle()
	{
		Player.Load("Debug");
		// Loads a fixed save and goes straight to Title: 1 h 10 m, 152 taps, FATBUG, no
		// new-database marker and the debug panel hidden.
		Player.Do("DebugManager.SetDemoMovieData");
		Assert.Equal("Title", FrameLoop.SceneName);
		Assert.Contains("1時間10分\r\n　タップ回数：152", Title.TEXT_INFO.text);
		Assert.Equal(MonsterId.ID.FATBUG, Title.MONSTER.GetMonsterId());
		Assert.Equal(MonsterId.ID.ZERO, Global.Instance.GetShareData().mGetNewDatabase);
		Assert.False(Title.DEBUG_PANEL.activeSelf);
	}
}
