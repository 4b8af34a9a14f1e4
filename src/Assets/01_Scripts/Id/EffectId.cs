/*
 * エフェクトID
 */
public class EffectId {

	/// <summary>
	/// ZERO is 0, and the later members number from 1 in declaration order.
	/// </summary>
	public enum ID {
		ZERO = 0,
		BLOW,				// 打撃
		SLASH,				// 斬撃
		FLASH,				// 閃光
		FIRE,				// 炎
		WATER,				// 水
		LEAF,				// 葉
		DARKBALL,			// 闇の玉
	}
}
