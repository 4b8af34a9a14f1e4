/*
 * サウンドID ※Resources/Sounds/ のファイル名
 */
public class SoundId {

	/// <summary>
	/// Members are turned into file names with ToString, so renaming one means renaming its asset.
	/// </summary>
	public enum ID {
		BGM_TITLE,			// タイトルBGM
		SE_ZERO,			// 無音
		SE_BUTTON,			// ボタン
		SE_POPUP_OPEN,		// ポップアップ
		SE_START_GAME,		// ゲーム開始
		SE_MEDITATION,		// 瞑想
		SE_BOUND_BALL,		// ボール
		SE_DASH,			// ダッシュ
		SE_MONSTER_VOICE,	// 鳴き声
		SE_PAPER,			// 本
		SE_GAIN,			// ダンベル
		SE_KARI,			// 鉛筆
		SE_EAT,				// 食べる
		SE_ESCAPE,			// 逃げる
		NUM,				// 無音
	}
}
