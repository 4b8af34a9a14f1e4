/*
 * Moves a ball in hops around its start x, once DoStart has set it up and after an optional delay;
 * the caller then runs UpdateBall every frame until it returns true. Each round of roundTime
 * seconds goes across and back once, and after roundNum rounds UpdateBall reports that it has
 * finished.
 */
using UnityEngine;

public class Ball : ObjBase
{
	private const float MOVE_DISTANCE = 0.5f;
	private const float MOVE_HEIGHT = 0.75f;

	private bool mLeftFlg;

	private float mBasePosX;
	private float mWaitTime;
	private float mCurrentRoundTime;
	private float mBaseRoundTime;
	private int mRoundNum;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mLeftFlg = false;
		this.mBasePosX = 0;
		this.mWaitTime = 0;
		this.mCurrentRoundTime = 0;
		this.mBaseRoundTime = 1;
		this.mRoundNum = 0;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	/// <summary>
	/// Counts down the wait first; after that, returns true once no rounds are left. While rounds
	/// remain, the round timer runs from mBaseRoundTime down to 0. That maps to an angle from 2π
	/// down to 0, giving x = 0.5·cos and y = 0.75·|sin|. Over one round the ball goes from +0.5
	/// through (0, 0.75) to −0.5 on the ground, then back over (0, 0.75) to +0.5. That makes two
	/// hops.
	/// </summary>
	public bool UpdateBall(float deltaTime)
	{
		if( this.mWaitTime > 0 ) {
			this.mWaitTime -= deltaTime;
			return false;
		}
		if( this.mRoundNum <= 0 ) {
			return true;
		}

		this.mCurrentRoundTime -= deltaTime;
		if( this.mCurrentRoundTime <= 0 ) {
			this.mCurrentRoundTime = 0;
		}

		// Guards the division when DoStart was given a round time of zero or less.
		if( this.mBaseRoundTime > 0 ) {
			float ratio = this.mCurrentRoundTime / this.mBaseRoundTime;
			float rad = Mathf.PI*2 * ratio;
			this.SetPos( MOVE_DISTANCE * Mathf.Cos(rad), MOVE_HEIGHT * Mathf.Abs(Mathf.Sin(rad)) );
		}

		if( this.mCurrentRoundTime <= 0 ) {
			this.mCurrentRoundTime = this.mBaseRoundTime;
			this.mRoundNum--;
		}
		return false;
	}

	/// <summary>
	/// mBasePosX is read from the current position, so call this while the ball sits at its rest
	/// point.
	/// </summary>
	public void DoStart(bool userLeftFlg, float firstWaitTime, float roundTime, int roundNum)
	{
		this.mLeftFlg = userLeftFlg;
		this.mBasePosX = this.transform.localPosition.x;
		this.mWaitTime = firstWaitTime;
		this.mCurrentRoundTime = roundTime;
		this.mBaseRoundTime = roundTime;
		this.mRoundNum = roundNum;
		this.SetPos( MOVE_DISTANCE * 1, 0 );
	}

	/// <summary>
	/// x is mirrored when mLeftFlg is false, so the ball starts on the user's side.
	/// </summary>
	private void SetPos(float x, float y)
	{
		Vector3 pos = this.transform.localPosition;
		pos.x = this.mBasePosX + x * ( this.mLeftFlg ? 1 : -1 );
		pos.y = y;
		this.transform.localPosition = pos;
	}
}
