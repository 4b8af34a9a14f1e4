/*
 * Applies the saved fullscreen setting and loads the banner ad, loads an interstitial only after
 * more than 1000 taps, then goes to Title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreTitleManager : MonoBehaviour {

	void Start () {
		Screen.fullScreen = Global.Instance.GetSaveData().mFullScreenFlg;	// フルスクリーン設定
		AdMobManager.Instance.LoadBanner( Global.Instance.GetSaveData().mFullScreenFlg );
		if( Global.Instance.GetSaveData().mTapNum > 1000 ) AdMobManager.Instance.LoadInterstitial( 2 );
		SceneManager.LoadScene("Title");
	}
}
