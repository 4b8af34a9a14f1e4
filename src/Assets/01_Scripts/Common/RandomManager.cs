/*
 * Wraps UnityEngine.Random in a lazily created singleton. The seeded getters overwrite the global
 * seed and raise mSeedResetFlg. The next unseeded getter then calls CheckSeed first, which reseeds
 * from the clock so a caller's fixed seed does not keep driving later draws.
 */
using UnityEngine;
using System;

public class RandomManager {

	                     // シングルトン
	private static RandomManager mInstance;
	
	/// <summary>
	/// Set by the seeded getters and cleared by CheckSeed; while true, the global generator still
	/// holds a caller-given seed.
	/// </summary>
	private bool mSeedResetFlg;

	/*
	 * コンストラクタ
	 */
	private RandomManager() {
		mSeedResetFlg = false;
	}
	
	/*
	 * インスタンス取得
	 */
	public static RandomManager Instance {
		get {
			if( mInstance == null ) mInstance = new RandomManager();
			return mInstance;
		}
	}

	/*
	 * 0.0~1.0までのランダムを取得
	 */
	public float GetRand () {
		CheckSeed ();
		return UnityEngine.Random.value;
	}

	/*
	 * min~maxまでの整数をランダムで取得 ※maxを含まない
	 */
	public int GetIntRand ( int min, int max ) {
		CheckSeed ();
		return UnityEngine.Random.Range( min, max );
	}

	/*
	 * min~maxまでの少数をランダムで取得 ※maxを含まない
	 */
	public float GetFloatRand ( float min, float max ) {
		CheckSeed ();
		return UnityEngine.Random.Range( min, max );
	}

	/*
	 * 使用不可 Seedを指定して 0.0~1.0までのランダムを取得
	 */
	public float GetRandBySeed ( int seed ) {
		UnityEngine.Random.seed = seed;
		mSeedResetFlg = true;
		return UnityEngine.Random.value;
	}

	public int GetIntRandBySeed ( int min, int max, int seed ) {
		UnityEngine.Random.seed = seed;
		mSeedResetFlg = true;
		return UnityEngine.Random.Range( min, max );
	}

	//==================================================================================================
	// private method
	//==================================================================================================
	private void CheckSeed () {
		// The new seed adds up day of year, hour, minute and second as seconds: day 10 at 13:05:30
		// gives 864000 + 46800 + 300 + 30 = 911130, well inside int range.
		if (mSeedResetFlg) {
			// 現在のシード値をパワーアップ
			int wSeed = DateTime.Now.DayOfYear * 24 * 60 * 60
				+ DateTime.Now.Hour * 60 * 60
					+ DateTime.Now.Minute * 60 + DateTime.Now.Second;
			UnityEngine.Random.seed = wSeed;
			mSeedResetFlg = false;
		}
	}
}
