using System;

/*
 * セーブデータ ※publicフィールドが保存される
 */
[Serializable]
public class SaveData {

	public MonsterId.ID mMonsterId;			// モンスターID
	public string mName;					// 名前
	public int mLife;						// 生存秒数
	public int mWeight;						// 体重
	public int mStomach;					// 胃袋
	public int mEnergy;						// 必殺ゲージ
	public int mShit;						// 糞回収ポイント
	public int mStatusHp;					// HP
	public int mStatusPow;					// POW
	public int mStatusInt;					// INT
	public int mStatusVit;					// VIT
	public int mStatusMen;					// MEN
	public int mStatusSpd;					// SPD
	public int mElementWater;				// 子モンスターの数
	/// <summary>
	/// Seconds since the Unix epoch, narrowed from long to int. DebugManager moves it back in time
	/// to simulate elapsed time.
	/// </summary>
	public int mResumeTime;					// 最終保存日時
	public int mCurrentDecorationId;		// 現在の装飾アイテムID
	public int mPlayTime;					// プレイ時間
	public int mTapNum;						// タップ回数
	public int mEnemyWaitTime;				// 敵が来るまでの秒数
	public int mBgmVolume;					// BGM音量 ※10分の1
	public int mSeVolume;					// SE音量 ※10分の1
	public bool mFullScreenFlg;				// フルスクリーン
	public int mBoardColor;					// 背景色 1RRRGGGBBB
	public int mFontColor;					// テキスト色 1RRRGGGBBB
	public bool mEnglishFlg;				// 英語表示
	public bool[] mDatabaseBreedFlg;		// 図鑑: 育てた
	public bool[] mDatabaseKillFlg;			// 図鑑: 倒した

	/*
	 * コンストラクタ
	 */
	public SaveData () {
		InitData();
	}

	/*
	 * 初期化 ※新しいゲーム
	 */
	public void InitData () {
		mMonsterId = MonsterId.ID.EGG;
		mName = "";
		mLife = mWeight = mStomach = mEnergy = mShit = 0;
		mStatusHp = mStatusPow = mStatusInt = mStatusVit = mStatusMen = mStatusSpd = 0;
		mElementWater = 0;
		// A new game starts from the current time.
		mResumeTime = (int)TimeUtil.GetUnixTime( DateTime.Now );
		mCurrentDecorationId = (int)DecorationId.ID.ZERO;
		mPlayTime = 0;
		mTapNum = 0;
		mEnemyWaitTime = 0;
		mBgmVolume = mSeVolume = 10;
		mFullScreenFlg = false;
		// The board defaults to RGB 0, 128, 255 and the text to white, 255, 255, 255.
		mBoardColor = 1000128255;
		mFontColor = 1255255255;
		mEnglishFlg = false;
		// Both arrays hold NUM (176) entries and are indexed directly by (int)id. Index 0 (ZERO)
		// exists but is never counted in the collection ratio.
		mDatabaseBreedFlg = new bool[ (int)MonsterId.ID.NUM ];
		mDatabaseKillFlg = new bool[ (int)MonsterId.ID.NUM ];
	}

	public void AddPlayTime ( int sec ) {
		mPlayTime += sec;
	}

	public MonsterId.ID GetMonsterId () {
		return mMonsterId;
	}

	public void SetDatabaseBreedFlg ( MonsterId.ID id, bool flg ) {
		// An id outside 0 to 175 throws IndexOutOfRangeException in all four flag accessors.
		mDatabaseBreedFlg[ (int)id ] = flg;
	}

	public bool GetDatabaseBreedFlg ( MonsterId.ID id ) {
		return mDatabaseBreedFlg[ (int)id ];
	}

	public void SetDatabaseKillFlg ( MonsterId.ID id, bool flg ) {
		mDatabaseKillFlg[ (int)id ] = flg;
	}

	public bool GetDatabaseKillFlg ( MonsterId.ID id ) {
		return mDatabaseKillFlg[ (int)id ];
	}
}
