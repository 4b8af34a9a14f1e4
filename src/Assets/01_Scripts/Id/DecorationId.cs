/*
 * 装飾アイテムID
 */
public class DecorationId {

	/// <summary>
	/// Stored as an int in SaveData.mCurrentDecorationId, so the member order must not change. ZERO
	/// is the new-game value.
	/// </summary>
	public enum ID {
		ZERO = 0,
		TV,					// テレビ
		FRIDGE,				// 冷蔵庫
		TOILET,				// トイレ
		EXCALIBUR,			// 聖剣
		STATUE,				// 銅像
		HOURGLASS,			// 砂時計 ※モンスターが止まる
	}
}
