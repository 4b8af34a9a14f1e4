/*
 * Plays the paper sound every 1.2 seconds while a book is shown, and reports when its wait has run
 * out.
 */
using UnityEngine;

public class Book : ObjBase
{
	private const float SOUND_INTERVAL = 1.2f;
	private float mSoundWait;
	private float mWaitTime;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mSoundWait = 0;
		this.mWaitTime = 0;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	/// <summary>
	/// The sound keeps repeating even after the wait is over. The first sound comes 0.4 s after
	/// DoStart.
	/// </summary>
	public bool UpdateBook(float deltaTime)
	{
		this.mSoundWait -= deltaTime;
		if( this.mSoundWait <= 0 ) {
			AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_PAPER);
			this.mSoundWait = SOUND_INTERVAL;
		}
		if( this.mWaitTime > 0 ) {
			this.mWaitTime -= deltaTime;
			return false;
		}
		return true;
	}

	public void DoStart(float waitTime)
	{
		this.mSoundWait = 0.4f;
		this.mWaitTime = waitTime;
	}
}
