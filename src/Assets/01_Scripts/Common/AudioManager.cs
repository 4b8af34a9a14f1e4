using UnityEngine;

/// <summary>
/// Created on first use and never destroyed. Its GameObject survives scene loads and holds one
/// looping BGM source and one SE source.
/// </summary>
public class AudioManager {

	// シングルトン
	private static AudioManager mInstance;

	private AudioSource mBgmSource;
	private AudioSource mSeSource;
	private SoundId.ID mBgmId;

	/*
	 * コンストラクタ ※シーンをまたいで残るオブジェクトに音源を2つ
	 */
	private AudioManager() {
		GameObject wObj = new GameObject( "AudioManager" );
		Object.DontDestroyOnLoad( wObj );
		mBgmSource = wObj.AddComponent<AudioSource>();
		mBgmSource.loop = true;
		mSeSource = wObj.AddComponent<AudioSource>();
	}

	/*
	 * インスタンス取得
	 */
	public static AudioManager Instance {
		get {
			if( mInstance == null ) mInstance = new AudioManager();
			return mInstance;
		}
	}

	public void SetBgmVolume ( float volume ) {
		mBgmSource.volume = volume;
	}

	public void SetSeVolume ( float volume ) {
		mSeSource.volume = volume;
	}

	/*
	 * BGM再生 ※同じBGMは最初からにしない
	 */
	public void PlayBgm ( SoundId.ID id ) {
		// A repeat request for the track that is playing is ignored, so it does not restart. If
		// that track has stopped, it reloads and plays from the start.
		if( mBgmId == id && mBgmSource.isPlaying ) return;
		mBgmId = id;
		mBgmSource.clip = LoadClip( id );
		mBgmSource.Play();
	}

	public void StopBgm () {
		mBgmSource.Stop();
	}

	/*
	 * SE再生 ※SE_ZEROとNUMは鳴らさない
	 */
	public void PlayOneShotSe ( SoundId.ID id ) {
		// SE_ZERO and NUM both return here, so callers can pass either one to mean "no sound".
		if( id == SoundId.ID.SE_ZERO || id == SoundId.ID.NUM ) return;
		mSeSource.PlayOneShot( LoadClip( id ) );
	}

	//==================================================================================================
	// private method
	//==================================================================================================
	private AudioClip LoadClip ( SoundId.ID id ) {
		// The path is "Sounds/" plus the enum member name, so renaming a SoundId member means
		// renaming the audio file too.
		return Resources.Load<AudioClip>( "Sounds/" + id );
	}
}
