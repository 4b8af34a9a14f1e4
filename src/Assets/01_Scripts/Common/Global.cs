using UnityEngine;
using System.IO;
using System.Text.Json;

/// <summary>
/// Created on first use. Save data is read from disk once, in the constructor. Later changes stay
/// in memory until SaveSaveData writes them.
/// </summary>
public class Global {

	private const string SAVE_FILE_NAME = "save.json";		// セーブファイル名

	/// <summary>
	/// SaveData keeps its data in public fields, not properties. Without IncludeFields,
	/// System.Text.Json would write and read none of them.
	/// </summary>
	private static readonly JsonSerializerOptions JSON_OPTIONS = new JsonSerializerOptions { IncludeFields = true };

	// シングルトン
	private static Global mInstance;

	private SaveData mSaveData;
	private ShareData mShareData = new ShareData();
	private EnemyData mEnemyData = new EnemyData();
	private MonsterParamData mMonsterParam = new MonsterParamData();
	private bool mDebugFlg;

	/*
	 * コンストラクタ ※セーブがあれば読み込む
	 */
	private Global() {
		mDebugFlg = Debug.isDebugBuild;
		string wPath = GetSavePath();
		if( File.Exists( wPath ) ) {
			mSaveData = JsonSerializer.Deserialize<SaveData>( File.ReadAllText( wPath ), JSON_OPTIONS );
		} else {
			mSaveData = new SaveData();
		}
	}

	/*
	 * インスタンス取得
	 */
	public static Global Instance {
		get {
			if( mInstance == null ) mInstance = new Global();
			return mInstance;
		}
	}

	public SaveData GetSaveData () {
		return mSaveData;
	}

	/*
	 * セーブ
	 */
	public void SaveSaveData () {
		File.WriteAllText( GetSavePath(), JsonSerializer.Serialize( mSaveData, JSON_OPTIONS ) );
	}

	public ShareData GetShareData () {
		return mShareData;
	}

	public EnemyData GetEnemyData () {
		return mEnemyData;
	}

	/*
	 * 自分のモンスターのパラメータ
	 */
	public MonsterParamData GetMonsterParam () {
		// Parameters are rebuilt from the current monster id on every call. The same object is
		// returned each time, so callers holding it see later changes.
		MonsterParamMaster.SetParam( ref mMonsterParam, mSaveData.GetMonsterId() );
		return mMonsterParam;
	}

	/*
	 * 自分のモンスターを変更 ※databaseFlg: 図鑑にないモンスターなら図鑑に載せる
	 */
	public void ChangeMonster ( MonsterId.ID id, bool databaseFlg ) {
		mSaveData.mMonsterId = id;
		// The monster is only registered if it has neither a breed flag nor a kill flag.
		// mGetNewDatabase then holds the most recently added id.
		if( databaseFlg && !mSaveData.GetDatabaseBreedFlg( id ) && !mSaveData.GetDatabaseKillFlg( id ) ) {
			mSaveData.SetDatabaseBreedFlg( id, true );
			mShareData.mGetNewDatabase = id;
		}
	}

	public bool IsDebug () {
		return mDebugFlg;
	}

	public void SetDebugFlg ( bool flg ) {
		mDebugFlg = flg;
	}

	public bool IsEnglish () {
		return mSaveData.mEnglishFlg;
	}

	public void SetEnglishFlg ( bool flg ) {
		mSaveData.mEnglishFlg = flg;
	}

	public Color GetBoardColor () {
		return CreateColor( mSaveData.mBoardColor );
	}

	public Color GetFontColor () {
		return CreateColor( mSaveData.mFontColor );
	}

	public void ChangeBoardColor ( int color, bool save ) {
		mSaveData.mBoardColor = color;
		// With save false the change stays in memory until the next SaveSaveData call.
		if( save ) SaveSaveData();
	}

	public void ChangeFontColor ( int color, bool save ) {
		mSaveData.mFontColor = color;
		if( save ) SaveSaveData();
	}

	//==================================================================================================
	// private method
	//==================================================================================================
	private string GetSavePath () {
		return Path.Combine( Application.persistentDataPath, SAVE_FILE_NAME );
	}

	// カラー値(1RRRGGGBBB)から色を生成
	private Color CreateColor ( int value ) {
		// The leading 1 is dropped by the % 1000 on the red channel. For example, 1000128255 gives
		// RGB 0, 128, 255, which is (0, 0.502, 1.0).
		return new Color( value / 1000000 % 1000 / 255.0f, value / 1000 % 1000 / 255.0f, value % 1000 / 255.0f );
	}
}
