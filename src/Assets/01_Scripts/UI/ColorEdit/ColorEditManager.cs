/*
 * Color editing scene built on SceneManagerBase. Board and font colors are painted onto the button
 * and background images, one target is edited at a time through a color picker, and GoTitleScene
 * stores both colors back to Global. mTextColorEditing selects which images ColorChange paints.
 * SwitchEditTarget flips it, toggles the target buttons and shows the picker with the current
 * color. The setters first put the flag to the opposite of the wanted target, because
 * SwitchEditTarget inverts it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class ColorEditManager : SceneManagerBase {

	public Image IMG_BACKGROUND;					// 背景
	public Image IMG_TITLE_BUTTON_BACK;				// 変更対象のボタン背景
	public Image IMG_DEFAULT_BUTTON_BACK;			// 変更対象のボタン背景
	public Button TITLE_BUTTON;						// タイトル戻り
	public Button DEFAULT_BUTTON;					// デフォルトボタン
	public Button BTN_BOARD;						// 背景色ボタン
	public Button BTN_TEXT;							// テキスト色ボタン
	public uCPf.ColorPicker COLOR_PICKER;		// カラーピッカー
	private Text TITLE_TEXT;						// ボタンテキスト
	private Text DEFAULT_TEXT;						// ボタンテキスト

	private bool mTextColorEditing;	// テキストカラー状態の時true、背景色の時false

	/*
	 * 子: 初期化
	 */
	protected override void SubStart() {
		base.SubStart();

		// テキストのセットアップ
		TITLE_TEXT = TITLE_BUTTON.GetComponentInChildren<Text>();
		DEFAULT_TEXT = DEFAULT_BUTTON.GetComponentInChildren<Text> ();

		// 操作設定
		Application.targetFrameRate = 30;

		// テキスト変更
		bool isEnglish = Global.Instance.IsEnglish();
		TITLE_TEXT.text = isEnglish ? "Back to title" : "タイトルに戻る";
		DEFAULT_TEXT.text = isEnglish ? "Default color" : "デフォルトカラー";
		BTN_BOARD.GetComponentInChildren<Text>().text = isEnglish ? "Board" : "背景色";
		BTN_TEXT.GetComponentInChildren<Text>().text = isEnglish ? "Font" : "テキスト色";

		// 現在の色を反映
		mTextColorEditing = true;
		// Both saved colors are painted by toggling the flag around ColorChange. The flag is then
		// set to true so the delayed SwitchEditTarget flips it to false, which starts in board
		// editing with the picker showing the board color.
		ColorChange(Global.Instance.GetFontColor());
		mTextColorEditing = false;
		ColorChange(Global.Instance.GetBoardColor());
		// 編集対象を見た目変更の関係で逆にしておく
		mTextColorEditing = true;
		Invoke("SwitchEditTarget", 0.01f);

		// 幕を開く
		OpenCurtain();
	}
	
	/*
	 * 子: 更新
	 */
	protected override void SubUpdate( float deltaTime ) {
		base.SubUpdate( deltaTime );

	}

	/*
	 * 子: 起動時と、ゲーム中1秒おきに動く更新
	 */
	protected override void SubUpdateBySec() {
		base.SubUpdateBySec();
	}

	/*
	 * 子: ポーズ時の処理
	 */
	protected override void SubOnPauseAction() {
		base.SubOnPauseAction();
	}
	
	/*
	 * 子: アプリケーション起動状態からの復帰時の処理
	 */
	protected override void SubOnResumeAction() {
		base.SubOnResumeAction();
	}

	/*
	 * 子: Escapeキーによる強制終了時の処理
	 */
	protected override void SubBackKeyAction() {
		base.SubBackKeyAction();
		
		AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_BUTTON );
		// The back key leaves without calling ChangeBoardColor or ChangeFontColor, unlike the
		// title button.
		SceneManager.LoadScene("Title");
	}

	/*
	 * ボタンイベント: タイトルに戻る
	 */
	public void GoTitleScene() {
		// The board color is read from the title button image and the font color from its text,
		// the two places ColorChange writes.
		Global.Instance.ChangeBoardColor(CreateColorValue(TITLE_BUTTON.image.color), true);
		Global.Instance.ChangeFontColor(CreateColorValue(TITLE_TEXT.color), true);

		AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_BUTTON );
		SceneManager.LoadScene("Title");
	}

	/*
	 * カラーチェンジ
	 */
	public void ColorChange(Color color) {
		if( mTextColorEditing ) {
			TITLE_TEXT.color = color;
			DEFAULT_TEXT.color = color;
			IMG_TITLE_BUTTON_BACK.color = color;
			IMG_DEFAULT_BUTTON_BACK.color = color;
		} else {
			TITLE_BUTTON.image.color = color;
			DEFAULT_BUTTON.image.color = color;
			IMG_BACKGROUND.color = color;
		}
	}

	/*
	 * 編集ターゲット切り替え
	 */
	public void SwitchEditTarget() {
		mTextColorEditing = !mTextColorEditing;
		// The button for the target being edited is disabled: while text is edited, BTN_TEXT is
		// disabled and BTN_BOARD stays pressable.
		BTN_BOARD.interactable = mTextColorEditing;
		BTN_TEXT.interactable = !mTextColorEditing;

		COLOR_PICKER.Show( mTextColorEditing ? TITLE_TEXT.color : TITLE_BUTTON.image.color );
	}

	/*
	 * 編集ターゲット選択: 背景
	 */
	public void SetEditTargetToBoard() {
		mTextColorEditing = true;
		SwitchEditTarget();
	}

	/*
	 * 編集ターゲット選択: テキスト
	 */
	public void SetEditTargetToText() {
		mTextColorEditing = false;
		SwitchEditTarget();
	}

	/*
	 * デフォルトカラーセット
	 */
	public void SetDefaultColor () {
		AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_BUTTON );

		Global.Instance.ChangeBoardColor( 1000128255, true );
		Global.Instance.ChangeFontColor( 1255255255, true );

		// swap remembers the current target so it can be restored: if text was being edited, the
		// flag is set to false and SwitchEditTarget turns it back to true.
		bool swap = mTextColorEditing;
		mTextColorEditing = true;
		ColorChange(Global.Instance.GetFontColor());
		mTextColorEditing = false;
		ColorChange(Global.Instance.GetBoardColor());
		// 編集対象を見た目変更の関係で逆にしておく
		mTextColorEditing = !swap;
		SwitchEditTarget();
	}

	// カラー値を生成
	private int CreateColorValue ( Color color ) {
		int r = Convert.ToInt32(color.r * 255 );
		int g = Convert.ToInt32(color.g * 255 );
		int b = Convert.ToInt32(color.b * 255 );
		// Packs each 0 to 255 channel into three decimal digits after a leading 1: r = 255, g =
		// 128, b = 0 give 1000000000 + 255000000 + 128000 + 0 = 1255128000. The maximum,
		// 1255255255, fits in an int. Alpha is dropped.
		return 1000000000 + r *  1000000 + g * 1000 + b;
	}
}
