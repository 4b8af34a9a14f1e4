/*
 * Debug screen buttons that rewrite the shared save data through Global and then reload a scene so
 * the change takes effect. The warp buttons push mResumeTime into the past by a chosen number of
 * seconds. The evolution input picks a monster ID, which DoEvolution then applies. The preset
 * buttons fill the save with fixed values for screenshots or a demo recording. EditWarpTime must
 * succeed before the warp button is enabled, and evolution uses MonsterId.ID.ZERO until an ID is
 * entered.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugManager : MonoBehaviour {

	public Button BTN_WARP;							// ワープボタン
	public Button BTN_EVOLUTION;					// 進化ボタン

	/// <summary>
	/// Seconds subtracted by DoWarp; only a successful EditWarpTime changes it.
	/// </summary>
	private int mWarpTime;							// 現在から何秒後にワープさせるか
	private MonsterId.ID mEvoMonsterId;				// 進化させるモンスターのID

	/*
	 * 初期化
	 */
	void Start () {
		mWarpTime = 0;
		mEvoMonsterId = MonsterId.ID.ZERO;

		BTN_WARP.interactable = false;
	}

	/*
	 * タイトルに戻るボタン
	 */
	public void GoTitleScene () {
		SceneManager.LoadScene("Title");
	}

	/*
	 * ワープする時間を編集する
	 */
	public void EditWarpTime ( string time ) {
		bool isSuccess = true;
		try {
			// The input is read as HHMMSS digits: "13005" gives 1 h, 30 min and 5 s, so mWarpTime
			// = 3600 + 1800 + 5 = 5405. The minute and second fields are taken as they are, so
			// 9999 means 99 min and 99 s. An empty, non-numeric or overflowing string lands in the
			// catch.
			int wOldTime = int.Parse(time);
			int wHour = wOldTime / 10000;
			int wMin = (wOldTime / 100) % 100;
			int wSec = wOldTime % 100;
			mWarpTime = wHour * 3600 + wMin * 60 + wSec;
			BTN_WARP.GetComponentInChildren<Text>().text = wHour + "時間" + wMin + "分" + wSec + "秒後にワープ";
		} catch ( System.Exception ) {
			// On failure the label is reset and the button is disabled; the last valid mWarpTime
			// stays stored but cannot be used until a new time parses.
			isSuccess = false;
			BTN_WARP.GetComponentInChildren<Text>().text = "時間ワープ";
		}

		BTN_WARP.interactable = isSuccess;
	}

	/*
	 * ワープボタン
	 */
	public void DoWarp () {
		// Resume time becomes now minus mWarpTime in Unix seconds, so the stored time lies that
		// many seconds in the past when Breeding loads.
		Global.Instance.GetSaveData ().mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now) - mWarpTime;
		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * エナジーMAXワープボタン
	 */
	public void DoWarpMaxEnergy () {
		// Seconds to go back are tank size minus current energy minus 10; for example, a tank of
		// 1000 and energy of 300 give 690.
		int wdiff = Global.Instance.GetMonsterParam ().mEnergyTankSize - Global.Instance.GetSaveData().mEnergy - 10;
		Global.Instance.GetSaveData ().mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now) - wdiff;
		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * 進化ワープボタン
	 */
	public void DoWarpEvolution () {
		// Moves the resume time back by a fixed 999999999 seconds before Breeding loads.
		Global.Instance.GetSaveData ().mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now) - 999999999;
		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * 進化入力補助ボタン
	 */
	public void EditEvolutionId ( string monsterId ) {
		try {
			int wId = int.Parse(monsterId);
			// IDs outside 0 to NUM-1 fall back to 0; a parse failure leaves the previous ID and
			// the button label unchanged.
			if( wId < 0 || (int)MonsterId.ID.NUM <= wId ) wId = 0;
			mEvoMonsterId = (MonsterId.ID)wId;
			BTN_EVOLUTION.GetComponentInChildren<Text>().text = MonsterId.GetName( mEvoMonsterId, false ) + "に進化";
		} catch ( System.Exception ) {}
	}

	/*
	 * 進化ボタン
	 */
	public void DoEvolution () {
		Global.Instance.ChangeMonster( mEvoMonsterId, true );

		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * 敵エンカウントボタン
	 */
	public void EncountEnemy () {
		// Adds the negative of the enemy's current life, which brings it to zero, and sets the
		// enemy wait to 1 before Breeding reloads.
		Global.Instance.GetEnemyData().AddLife( -1 * Global.Instance.GetEnemyData().GetLife() );
		Global.Instance.GetSaveData().mEnemyWaitTime = 1;

		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * スクリーンショット用1データ作成ボタン
	 */
	public void SetScreenshot1Data () {
		// Overwrites the current save with fixed values for a screenshot, sets the resume time to
		// now and clears the debug flag, then loads Breeding.
		SaveData wSaveData = Global.Instance.GetSaveData();
		Global.Instance.ChangeMonster(MonsterId.ID.BABYSLIME, true); // モンスターID
		wSaveData.mName = "スラ太郎";			// 名前
		wSaveData.mLife = 5300;					// 生存秒数
		wSaveData.mWeight = 36;					// 体重
		wSaveData.mStomach = 1200;				// 胃袋
		wSaveData.mEnergy = 380;				// 必殺ゲージ
		wSaveData.mShit = 2870;					// 糞回収ポイント
		wSaveData.mStatusHp = 30;				// HP
		wSaveData.mStatusPow = 20;				// POW
		wSaveData.mStatusInt = 10;				// INT
		wSaveData.mStatusVit = 30;				// VIT
		wSaveData.mStatusMen = 20;				// MEN
		wSaveData.mStatusSpd = 10;				// SPD
		wSaveData.mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now);			// 最終保存日時
		wSaveData.mCurrentDecorationId = 1;		// 現在の装飾アイテムID
		Global.Instance.SetDebugFlg(false);		// 余計なデバッグ情報を消す

		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * スクリーンショット用2データ作成ボタン
	 */
	public void SetScreenshot2Data () {
		// Same pattern as the first preset, with the adult slime, breed and kill database flags
		// set for several bugs, and an enemy initialised at level 26.
		SaveData wSaveData = Global.Instance.GetSaveData();
		Global.Instance.ChangeMonster(MonsterId.ID.SLIME, true); // モンスターID
		wSaveData.mName = "スラ太郎";			// 名前
		wSaveData.mLife = 18500;				// 生存秒数
		wSaveData.mWeight = 80;					// 体重
		wSaveData.mStomach = 12000;				// 胃袋
		wSaveData.mEnergy = 17000;				// 必殺ゲージ
		wSaveData.mShit = 100;					// 糞回収ポイント
		wSaveData.mStatusHp = 120;				// HP
		wSaveData.mStatusPow = 50;				// POW
		wSaveData.mStatusInt = 30;				// INT
		wSaveData.mStatusVit = 40;				// VIT
		wSaveData.mStatusMen = 70;				// MEN
		wSaveData.mStatusSpd = 20;				// SPD
		wSaveData.mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now);			// 最終保存日時
		wSaveData.mCurrentDecorationId = 2;		// 現在の装飾アイテムID	2:寝袋(ふんわり)
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.BUG, true );
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.FATBUG, true );
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.NEEDLEBUG, true );
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.BALLOONBUG, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.BALLOONBUG, true);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.WATERBUG, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.WATERBUG, true);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.SPIDER, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.SPIDER, true);
		Global.Instance.GetEnemyData().InitDataByLevel( MonsterId.ID.SCORPION, 26 );
		Global.Instance.SetDebugFlg(false);		// 余計なデバッグ情報を消す

		SceneManager.LoadScene ("Breeding");
	}

	/*
	 * デモ動画用撮影 ※常に上書き
	 */
	public void SetDemoMovieData () {
		// Demo preset: besides the monster fields it sets play time and tap count, clears the
		// new-database marker, reinitialises the enemy, stops the BGM and loads Title instead of
		// Breeding.
		SaveData wSaveData = Global.Instance.GetSaveData();
		Global.Instance.ChangeMonster(MonsterId.ID.FATBUG, true); // モンスターID
		wSaveData.mName = "";					// 名前
		wSaveData.mLife = 120;					// 生存秒数
		wSaveData.mWeight = 40;					// 体重
		wSaveData.mStomach = 2500;				// 胃袋
		wSaveData.mEnergy = 3000;				// 必殺ゲージ
		wSaveData.mShit = 10268;				// 糞回収ポイント
		wSaveData.mStatusHp = 120;				// HP
		wSaveData.mStatusPow = 50;				// POW
		wSaveData.mStatusInt = 30;				// INT
		wSaveData.mStatusVit = 40;				// VIT
		wSaveData.mStatusMen = 70;				// MEN
		wSaveData.mStatusSpd = 20;				// SPD
		wSaveData.mElementWater = 0;			// 子モンスターの数
		wSaveData.mResumeTime = (int)TimeUtil.GetUnixTime(System.DateTime.Now);			// 最終保存日時
		wSaveData.mCurrentDecorationId = 1;		// 現在の装飾アイテムID
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.FATBUG, true );
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.NEEDLEBUG, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.BALLOONBUG, true);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.BALLOONBUG, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.BALLOONBUG, false);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.WATERBUG, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.WATERBUG, true);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.SPIDER, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.SPIDER, true);
		wSaveData.SetDatabaseBreedFlg( MonsterId.ID.BALLOON, false );
		wSaveData.SetDatabaseKillFlg( MonsterId.ID.BALLOON, true);
		wSaveData.mPlayTime = 4210;				// プレイ時間
		wSaveData.mTapNum = 152;				// タップ回数
		Global.Instance.GetShareData().mGetNewDatabase = MonsterId.ID.ZERO;
		Global.Instance.GetEnemyData().InitData();
		Global.Instance.GetSaveData().mEnemyWaitTime = 30;
		AudioManager.Instance.StopBgm();
		Global.Instance.SetDebugFlg(false);		// 余計なデバッグ情報を消す

		SceneManager.LoadScene ("Title");
	}

	/*
	 * セーブ削除
	 */
	public void DeleteSaveData () {
		// Only calls InitData; no scene reload follows.
		Global.Instance.GetSaveData().InitData();
	}
}
