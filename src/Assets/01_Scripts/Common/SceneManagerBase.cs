/*
 * Base class for scene controllers: Unity's Awake, Start, Update and OnApplicationPause call
 * virtual Sub hooks that subclasses override. Start applies the saved volumes, then calls SubStart
 * and one immediate SubUpdateBySec. Each frame, Update fades the curtain, advances the one-second
 * timer, calls SubUpdate and checks Escape, in that order. Pausing the application saves the data.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManagerBase : MonoBehaviour {

	private const float CURTAIN_OPEN_SPEED = 3.0f; 

	public Image IMAGE_CURTAIN;

	private float mTimeMeter;				// 他の秒数カウント用とは異なる
	private float mCurtainOpacity;
	private bool mEscapeKeyFlg;				// escapeキーを押されたタイミング取得用

	/*
	 * コンストラクタ
	 */
	public SceneManagerBase () {
	}

	/*
	 * 子: 起動時
	 */
	protected virtual void SubAwake () {}
	
	/*
	 * 子: 起動時
	 */
	protected virtual void SubStart () {}
	
	/*
	 * 子: ゲーム中とにかく呼ばれ続ける更新
	 */
	protected virtual void SubUpdate ( float deltaTime ) {
	}
	
	/*
	 * 子: 起動時と、ゲーム中1秒おきに動く更新
	 */
	protected virtual void SubUpdateBySec () {
	}

	/*
	 * 子: ポーズ時の処理
	 */
	protected virtual void SubOnPauseAction () {}
	
	/*
	 * 子: アプリケーション起動状態からの復帰時の処理
	 */
	protected virtual void SubOnResumeAction () {}

	/*
	 * 子: Escapeキーによる強制終了時の処理
	 */
	protected virtual void SubBackKeyAction () {}

	/*
	 * 初期化で最初に呼ばれる ※Awake
	 */
	void Awake () {
		SubAwake ();
	}

	/*
	 * 初期化
	 */
	void Start () {
		mTimeMeter = 0.0f;
		mCurtainOpacity = 0.0f;
		mEscapeKeyFlg = false;

		// Saved volumes are scaled by 0.1, so a stored 7 becomes 0.7.
		AudioManager.Instance.SetBgmVolume( Global.Instance.GetSaveData().mBgmVolume * 0.1f );
		AudioManager.Instance.SetSeVolume( Global.Instance.GetSaveData().mSeVolume * 0.1f );

		SubStart();
		SubUpdateBySec();
	}

	/*
	 * 更新
	 */
	void Update () {

		// 幕の更新
		if( mCurtainOpacity > 0.0f ) {
			// At 3 per second, a fully opaque curtain from OpenCurtain clears in about 0.33 s,
			// after which its object is deactivated.
			mCurtainOpacity -= Time.deltaTime * CURTAIN_OPEN_SPEED;
			if( mCurtainOpacity <= 0.0f ) {
				mCurtainOpacity = 0.0f;
				IMAGE_CURTAIN.gameObject.SetActive( false );
			}
			Color wColor = IMAGE_CURTAIN.color;
			wColor.a = mCurtainOpacity;
			IMAGE_CURTAIN.color = wColor;
		}

		// 時間処理
		mTimeMeter += Time.deltaTime;
		if (mTimeMeter >= 1.0f) {
			SubUpdateBySec();
			// Resetting to zero rather than subtracting one drops the overshoot, and each tick
			// adds exactly one second of play time.
			mTimeMeter = 0.0f;
			Global.Instance.GetSaveData().AddPlayTime( 1 );
		}

		SubUpdate( Time.deltaTime );

		// escapeキーが押されたときの処理
		bool wEscapeKeyFlg = Input.GetKey(KeyCode.Escape);
		// Fires only on the frame the key goes down; holding Escape does not repeat it.
		if (mEscapeKeyFlg == false && wEscapeKeyFlg == true) {
			SubBackKeyAction();
		}
		mEscapeKeyFlg = wEscapeKeyFlg;
	}
	
	/*
	 * ポーズ時とポーズ復帰時の動作
	 */
	protected virtual void OnApplicationPause ( bool pauseStatus ) {
		if( pauseStatus ) {
			SubOnPauseAction();
			// Saving comes after the subclass pause hook, so it includes whatever that hook
			// changed.
			Global.Instance.SaveSaveData();
		} else {
			SubOnResumeAction();
		}
	}

	//==================================================================================================
	// protected method
	//==================================================================================================
	protected void OpenCurtain () {
		mCurtainOpacity = 1.0f;
		IMAGE_CURTAIN.gameObject.SetActive( true );
	}
}
