/*
 * モンスターID
 */
public class MonsterId {

	public enum ID {
		ZERO = 0,
		EGG,				// タマゴ
		BABYSLIME,			// ベビースライム
		SLIME,				// スライム
		BUG,				// ムシ
		FATBUG,				// デブムシ
		NEEDLEBUG,			// ハリムシ
		BALLOONBUG,			// フウセンムシ
		WATERBUG,			// ミズムシ
		SPIDER,				// クモ
		SCORPION,			// サソリ
		BALLOON,			// フウセン
		GRAVE,				// おはか
		/// <summary>
		/// NUM sizes the database arrays and is the exclusive upper bound for random ids. Ids 13 to
		/// 175 have no members or table rows.
		/// </summary>
		NUM = 176,			// 図鑑の数 ※1~175
	}

	// ファイル名, 日本語名, 英語名 ※IDの順
	private static readonly string[,] TABLE = {
		{ "Zero",		"なし",				"None" },
		{ "Egg",		"タマゴ",			"Egg" },
		{ "BabySlime",	"ベビースライム",	"Baby Slime" },
		{ "Slime",		"スライム",			"Slime" },
		{ "Bug",		"ムシ",				"Bug" },
		{ "FatBug",		"デブムシ",			"Fat Bug" },
		{ "NeedleBug",	"ハリムシ",			"Needle Bug" },
		{ "BalloonBug",	"フウセンムシ",		"Balloon Bug" },
		{ "WaterBug",	"ミズムシ",			"Water Bug" },
		{ "Spider",		"クモ",				"Spider" },
		{ "Scorpion",	"サソリ",			"Scorpion" },
		{ "Balloon",	"フウセン",			"Balloon" },
		{ "Grave",		"おはか",			"Grave" },
	};

	/*
	 * 名前を取得 ※表にないIDは番号
	 */
	public static string GetName ( ID id, bool english ) {
		return GetColumn( id, english ? 2 : 1 );
	}

	/*
	 * ファイル名を取得 ※表にないIDは番号
	 */
	public static string GetFileName ( ID id ) {
		return GetColumn( id, 0 );
	}

	private static string GetColumn ( ID id, int column ) {
		int wIndex = (int)id;
		// The row index is the id, so rows must stay in enum order. Negative ids and ids past
		// GRAVE return the number, for example "50".
		if( wIndex < 0 || TABLE.GetLength( 0 ) <= wIndex ) return wIndex.ToString();
		return TABLE[ wIndex, column ];
	}
}
