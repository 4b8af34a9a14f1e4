/*
 * Moves a pencil back and forth around its start x, from −0.5 to +0.5, at 2.25 units per second.
 * DoStart first sets the start point, facing and direction. UpdatePencil is then called every
 * frame until it returns true on the sixth time the pencil reaches a limit.
 */
using UnityEngine;

public class Pencil : ObjBase
{
	private const float MOVE_SPEED = 2.25f;
	private const float MOVE_DISTANCE = 0.5f;
	private const int TURN_NUM = 6;

	private float mBasePosX;
	private float mPosX;
	private int mTurnNum;
	private bool mLeftFlg;
	private bool mMoveDirIsLeft;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mBasePosX = 0;
		this.mPosX = 0;
		this.mTurnNum = 0;
		this.mMoveDirIsLeft = false;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	/// <summary>
	/// The first leg runs from 0 to a limit in about 0.22 s. Later legs cover 1.0 units in about
	/// 0.44 s, so the whole motion takes about 2.4 s. The sound plays on each of the five reversals
	/// but not on the final stop.
	/// </summary>
	public bool UpdatePencil(float deltaTime)
	{
		bool turnFlg = false;
		if( this.mMoveDirIsLeft ) {
			this.mPosX -= MOVE_SPEED * deltaTime;
			if( this.mPosX <= -MOVE_DISTANCE ) {
				this.mPosX = -MOVE_DISTANCE;
				turnFlg = true;
			}
		} else {
			this.mPosX += MOVE_SPEED * deltaTime;
			if( this.mPosX >= MOVE_DISTANCE ) {
				this.mPosX = MOVE_DISTANCE;
				turnFlg = true;
			}
		}
		this.SetPosition( this.mBasePosX + this.mPosX );

		if( turnFlg ) {
			this.mTurnNum--;
			if( this.mTurnNum <= 0 ) {
				return true;
			}
			this.mMoveDirIsLeft = !this.mMoveDirIsLeft;
			AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_KARI);
		}
		return false;
	}

	public void DoStart(bool userLeftFlg)
	{
		this.ChangeLeftFlg(userLeftFlg);
		// A user on the left starts the pencil moving toward −x.
		this.mMoveDirIsLeft = userLeftFlg;
		this.mBasePosX = this.transform.localPosition.x;
		this.mPosX = 0;
		this.mTurnNum = TURN_NUM;
	}

	public bool IsLeft()
	{
		return this.mLeftFlg;
	}

	public void ChangeLeftFlg(bool flg)
	{
		// Left faces 0° and right faces 180° around y.
		this.gameObject.transform.localRotation = Quaternion.Euler( 0.0f, flg ? 0 : 180, 0.0f);
		this.mLeftFlg = flg;
	}

	private void SetPosition(float posX)
	{
		Vector3 pos = this.transform.localPosition;
		pos.x = posX;
		this.transform.localPosition = pos;
	}

}
