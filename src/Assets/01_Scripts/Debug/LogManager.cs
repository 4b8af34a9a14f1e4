/*
 * Lazily created singleton that keeps the most recent debug messages in the order they were added,
 * oldest first.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogManager  {

	private const int LOG_CACHE_SIZE = 5;		// メッセージを保存しておく個数

	private static LogManager mInstance;
	/// <summary>
	/// Messages returns this same list rather than a copy, so callers see later additions and any
	/// change they make alters the cache.
	/// </summary>
	private List<string> mLogs = new List<string>();

	/*
	 * コンストラクタ
	 */
	public LogManager() {}

	/*
	 * シングルトン取得
	 */
	public static LogManager Instance {
		get {
			if( mInstance == null ) mInstance = new LogManager();
			return mInstance;
		}
	}

	/*
	 * デバッグログ
	 */
	public void Log( string msg ) {
		mLogs.Add( msg );
		// When a sixth message arrives the oldest is removed, so at most LOG_CACHE_SIZE messages
		// remain.
		if( mLogs.Count > LOG_CACHE_SIZE ) {
			mLogs.RemoveAt(0);
		}
	}

	//==================================================================================================
	// property method
	//==================================================================================================
	public List<string> Messages { get { return mLogs; } }
}
