using UnityEngine;
using UnityEngine.UI;

public class BattleButton : MonoBehaviour {

	public Button BUTTON;						// 冒険ボタン

	/*
	 * ボタン有効化 ※敵のレベルを表示
	 */
	public void DoEnableButton ( int level ) {
		BUTTON.interactable = true;
		// Shows the enemy level, for example "Lv.26". Disabling the button clears the label.
		BUTTON.GetComponentInChildren<Text>().text = "Lv." + level;
	}

	/*
	 * ボタン無効化
	 */
	public void DoDisableButton () {
		BUTTON.interactable = false;
		BUTTON.GetComponentInChildren<Text>().text = "";
	}
}
