/*
 * Makes a dumbbell jump and bounce on its own local y, using simple per-frame gravity. DoJump
 * starts the motion; UpdateDumbbell is then called every frame until it returns true after the
 * fifth landing.
 */
using UnityEngine;

public class Dumbbell : ObjBase
{
	private const float JUMP_POWER = 12.0f;
	private const float GRAVITY = 40.0f;
	private const int BOUND_NUM = 5;

	private float mPosY;
	private float mMoveY;
	private int mBoundNum;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mPosY = 0;
		this.mMoveY = 0;
		this.mBoundNum = 0;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	public bool UpdateDumbbell(float deltaTime)
	{
		// Position is advanced with the old velocity before gravity is applied.
		this.mPosY += this.mMoveY * deltaTime;
		this.mMoveY -= GRAVITY * deltaTime;

		if( this.mPosY <= 0 ) {
			this.mPosY = 0;
			// Each landing reverses the velocity and keeps 70% of its speed. The gain sound plays
			// on the first four landings only. The fifth landing returns before SetPosition runs.
			this.mMoveY = -0.7f * this.mMoveY;
			this.mBoundNum--;
			if( this.mBoundNum <= 0 ) {
				return true;
			}
			AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_GAIN);
		}
		this.SetPosition(this.mPosY);
		return false;
	}

	public void DoJump()
	{
		this.mPosY = 0;
		this.mMoveY = JUMP_POWER;
		this.SetPosition(this.mPosY);
		this.mBoundNum = BOUND_NUM;
	}

	private void SetPosition(float posY)
	{
		Vector3 pos = this.transform.localPosition;
		pos.y = posY;
		this.transform.localPosition = pos;
	}
}
