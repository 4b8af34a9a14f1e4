/*
 * Drives one voxel monster. It shows one of three body prefabs, placed under a child BodyGroup,
 * and the pose chosen picks which one is visible. UpdateMonster, called every frame, works through
 * these in order: queued turn-arounds, the shrink after release, the turn animation and the walk
 * between x = −3 and 3. It then runs action, attack or bounce, in that priority, and finally
 * advances the pose every 0.3 s. Callers start behaviour through DoAction, DoAttack, DoPonin,
 * DoRotate, DoDeath and ReleaseMonster. IsFreeTime decides when the monster may walk or react.
 */
using System.Collections.Generic;
using UnityEngine;

public class Monster : ObjBase
{
	public enum POSE
	{
		ZERO,
		STAND1,
		STAND2,
		ATTACK,
	}

	private const float POSE_INTERVAL = 0.3f;
	/// <summary>
	/// Degrees per second. A 180° turn takes about 0.67 s.
	/// </summary>
	private const float ROTATE_SPEED = 270.0f;
	private const float MOVE_SPEED = 0.5f;
	/// <summary>
	/// Half-width of the walking area. x stays within −3 to 3.
	/// </summary>
	private const float MOVE_EDGE = 3.0f;

	/// <summary>
	/// Seconds the monster takes to shrink away after ReleaseMonster.
	/// </summary>
	private const float RELEASE_TIME = 0.5f;
	/// <summary>
	/// The first half of each attack moves forward and the second half moves back.
	/// </summary>
	private const float ATTACK_GO_BACK_RATIO = 0.5f;

	/// <summary>
	/// Attack lunges offset this child, so the root's walking position is left untouched.
	/// </summary>
	private GameObject mBodyGroup;
	private MonsterParamData mParam = new MonsterParamData();
	private List<GameObject> mBodyList = new List<GameObject>();
	private POSE mPose;
	/// <summary>
	/// Number of turn-arounds still queued by DoRotate.
	/// </summary>
	private int mRotateNum;
	private float mPoseCount;
	private float mActionCount;
	private float mAttackCount;
	private float mAttackTime;
	private int mAttackNum;
	private float mAttackDistanceX;
	private float mAttackDistanceY;
	private bool mAttackSoundSwitch;
	private SoundId.ID mAttackSound1;
	private SoundId.ID mAttackSound2;
	private float mPoninCount;
	/// <summary>
	/// Length of the current bounce; the wave is computed from count/time.
	/// </summary>
	private float mPoninTime;
	/// <summary>
	/// Inverts the squash/stretch phase, so repeated DoPonin calls alternate.
	/// </summary>
	private bool mPoninSwitch;
	private float mReleaseCount;
	/// <summary>
	/// mLeftFlgTmp is the facing being turned toward, and mLeftFlgFix is the facing reached. While
	/// they differ, UpdateMonster rotates the body.
	/// </summary>
	private bool mLeftFlgTmp;
	private bool mLeftFlgFix;
	private bool mEnemyFlg;
	private bool mDontMoveFlg;

	protected override void SubAwake()
	{
		base.SubAwake();

		// Created before any body is loaded, because ChangeMonster parents the prefabs to it.
		this.mBodyGroup = new GameObject("BodyGroup");
		this.mBodyGroup.transform.parent = this.transform;
		this.mBodyGroup.transform.localPosition = Vector3.zero;
		this.mBodyGroup.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);

		MonsterParamMaster.SetParam(ref this.mParam, MonsterId.ID.ZERO);
		this.mPose = POSE.ZERO;
		this.mRotateNum = 0;
		this.mPoseCount = 0;
		this.mActionCount = 0;
		this.mAttackCount = 0;
		this.mAttackTime = 0;
		this.mAttackNum = 0;
		this.mAttackDistanceX = 1;
		this.mAttackDistanceY = 1;
		this.mAttackSoundSwitch = false;
		this.mAttackSound1 = SoundId.ID.NUM;
		this.mAttackSound2 = SoundId.ID.NUM;
		this.mPoninCount = 0;
		this.mPoninTime = 0;
		this.mPoninSwitch = false;
		this.mReleaseCount = 0;
		this.mLeftFlgFix = this.mLeftFlgTmp = true;
		this.mEnemyFlg = false;
		this.mDontMoveFlg = false;
		// ChangeMonster only reloads when the id differs from mParam.mMonsterId.
		this.ChangeMonster(MonsterId.ID.ZERO, false);
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	public MonsterId.ID GetMonsterId()
	{
		return this.mParam.mMonsterId;
	}

	/// <summary>
	/// The enemy flag is stored even when the id is unchanged and the call returns early.
	/// </summary>
	public void ChangeMonster(MonsterId.ID id, bool enemyFlg)
	{
		this.mEnemyFlg = enemyFlg;
		if( this.mParam.mMonsterId == id ) {
			return;
		}
		MonsterParamMaster.SetParam(ref this.mParam, id);

		for( int i=0; i<this.mBodyList.Count; i++ ) {
			Destroy( this.mBodyList[i] );
		}
		this.mBodyList.Clear();

		string monsterFileName = MonsterId.GetFileName(id);
		for( int i=0; i<3; i++ ) {
			string fileName = monsterFileName + (i+1);
			// Each body is loaded from Voxels/Monsters/<name>1 to <name>3, one prefab per pose.
			string path = "Voxels/Monsters/" + fileName;
			GameObject fileObj = Resources.Load(path) as GameObject;
			GameObject bodyObj = Instantiate(fileObj, Vector3.zero, Quaternion.identity) as GameObject;
			bodyObj.SetActive(false);
			bodyObj.transform.parent = this.mBodyGroup.transform;
			bodyObj.transform.localPosition = Vector3.zero;
			bodyObj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			this.mBodyList.Add(bodyObj);
		}
		// Timers are reset, but mPoninSwitch, mDontMoveFlg and mPoseCount carry over from the
		// previous monster.
		this.mRotateNum = 0;
		this.mActionCount = 0;
		this.mAttackCount = 0;
		this.mAttackTime = 0;
		this.mAttackNum = 0;
		this.mPoninCount = 0;
		this.mPoninTime = 0;
		this.mReleaseCount = 0;
		this.ChangeScale(1.0f);
		// ChangePose ignores the current pose, so ZERO first forces STAND1 to switch on the new
		// bodies.
		this.mPose = POSE.ZERO;
		this.ChangePose(POSE.STAND1);
		// Starts a gradual turn to the opposite facing rather than snapping.
		this.ChangeLeftFlg( !this.IsLeft(), false );
	}

	public void SetRandomPosition()
	{
		Vector3 pos = this.gameObject.transform.localPosition;
		// x = 3 − 6·r, so r = 0.25 gives 1.5. The monster then faces left at once, because x > 0,
		// and walks toward the centre.
		pos.x = MOVE_EDGE - RandomManager.Instance.GetRand() * MOVE_EDGE * 2;
		this.gameObject.transform.localPosition = pos;
		this.ChangeLeftFlg( pos.x > 0, true );
	}

	public void ChangeRandomMonster(bool enemyFlg)
	{
		for( int i=0; i<10; i++ ) {
			// Tries up to ten draws for an id other than the current one. If every draw repeats
			// it, the monster stays the same.
			MonsterId.ID id = (MonsterId.ID)RandomManager.Instance.GetIntRand(1, (int)MonsterId.ID.NUM);
			if( id != this.mParam.mMonsterId ) {
				this.ChangeMonster(id, enemyFlg);
				break;
			}
		}
	}

	public void SetDontMoveFlg(bool flg)
	{
		this.mDontMoveFlg = flg;
	}

	/// <summary>
	/// The shrink runs in UpdateMonster, and the monster then becomes ZERO.
	/// </summary>
	public void ReleaseMonster()
	{
		this.mReleaseCount = RELEASE_TIME;
		if( this.mParam.mMonsterId != MonsterId.ID.ZERO ) {
			AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_ESCAPE);
		}
	}

	public void ChangePose(POSE pose)
	{
		if( this.mPose == pose ) {
			return;
		}
		this.mPose = pose;

		// Any pose without a case, such as ZERO, maps to body 0. With monster ZERO every body is
		// hidden.
		int index = 0;
		switch( pose ) {
		case POSE.STAND1:	index = 0;	break;
		case POSE.STAND2:	index = 1;	break;
		case POSE.ATTACK:	index = 2;	break;
		}

		for( int i=0; i<this.mBodyList.Count; i++ ) {
			this.mBodyList[i].SetActive( i == index && this.mParam.mMonsterId != MonsterId.ID.ZERO );
		}
	}

	public void ChangeScale(float scale)
	{
		this.ChangeScale(scale, scale, scale);
	}
	public void ChangeScale(float scaleX, float scaleY, float scaleZ)
	{
		for( int i=0; i<this.mBodyList.Count; i++ ) {
			// Base scale is 0.2, 0.2, 0.4, multiplied by the given factors.
			this.mBodyList[i].transform.localScale = new Vector3( scaleX*0.2f, scaleY*0.2f, scaleZ*0.4f );
		}
	}

	public bool IsLeft()
	{
		return this.mLeftFlgTmp;
	}

	/// <summary>
	/// instant snaps to 0° (left) or 180° (right). Otherwise the call only has effect when no turn
	/// is running. It sets the target and nudges the yaw by 1°, either by a random sign or by
	/// rotateDir. UpdateMonster picks its turning direction from which side of 180° the yaw lies.
	/// For example, left at 0° nudged to 359° turns down to 180°, while nudged to 1° it turns up to
	/// 180°.
	/// </summary>
	public void ChangeLeftFlg(bool flg, bool instant, int rotateDir=0)
	{
		if( instant ) {
			this.gameObject.transform.localRotation = Quaternion.Euler( 0.0f, flg ? 0 : 180, 0.0f);
			this.mLeftFlgTmp = this.mLeftFlgFix = flg;
		} else if( this.mLeftFlgTmp == this.mLeftFlgFix ) {
			// 移動先フラグを切り替えて
			this.mLeftFlgTmp = flg;
			// 角度は自力で回す
			int nowRot = (int)(this.gameObject.transform.localEulerAngles.y);
			if( rotateDir == 0 ) {
				nowRot += 1 * (RandomManager.Instance.GetRand() <= 0.5f ? -1 : 1);
			} else {
				nowRot += rotateDir;
			}
			// Keeps the yaw within 0 to 359 so the half checks in UpdateMonster hold.
			nowRot %= 360;
			if( nowRot < 0 ) {nowRot += 360;} 
			this.gameObject.transform.localRotation = Quaternion.Euler( 0.0f, nowRot, 0.0f );
		}
	}

	/// <summary>
	/// Busy means one of these holds: an action or attack is running, turns are queued, or a bounce
	/// is running (only when poninCheck is set). Graves and empty monsters always count as busy.
	/// </summary>
	public bool IsFreeTime(bool poninCheck=true)
	{
		if( poninCheck ) {
			if( this.mPoninCount > 0 ) {
				return false;
			}
		}
		if( this.mActionCount > 0 || this.mAttackNum > 0 || this.mRotateNum > 0 || this.mParam.mMonsterId == MonsterId.ID.GRAVE || this.mParam.mMonsterId == MonsterId.ID.ZERO ) {
			return false;
		}
		return true;
	}

	public void UpdateMonster(float deltaTime)
	{
		if( this.mParam.mMonsterId == MonsterId.ID.ZERO ) {
			return;
		}

		// 回転待ち ※タマゴと静止中は回れないので待たない
		if( this.mRotateNum > 0 && ( this.mLeftFlgTmp == this.mLeftFlgFix || this.mParam.IsEgg() || this.mDontMoveFlg ) ) {
			// rotateDir 1 keeps every queued flip turning the same way, so the monster spins. For
			// eggs and monsters told to stay still, the counter drains by one each frame even if
			// no flip takes place.
			this.ChangeLeftFlg( !this.IsLeft(), false, 1 );
			this.mRotateNum--;
		}

		// 自然死待ち
		if( this.mReleaseCount > 0 ) {
			// Scale follows the time left. For example, 0.25 s remaining gives half size.
			this.ChangeScale(this.mReleaseCount/RELEASE_TIME);
			this.mReleaseCount -= Time.deltaTime;
			if( this.mReleaseCount <= 0 ) {
				// 一旦空に置き換え
				this.mReleaseCount = 0;
				this.ChangeMonster(MonsterId.ID.ZERO, this.mEnemyFlg);
				return;
			}
		}

		if( !this.mParam.IsEgg() && !this.mDontMoveFlg ) {
			// 左右反転途中の処理
			if( this.mLeftFlgFix != this.mLeftFlgTmp ) {
				// 角度を補正する
				float angle = ROTATE_SPEED * deltaTime;
				float rotY = this.gameObject.transform.localEulerAngles.y;
				bool edge = false;
				if( this.mLeftFlgTmp ) {
					if( rotY <= 180.0f ) {
						rotY -= angle;
						edge = rotY <= 0;
					} else {
						rotY += angle;
						edge = rotY >= 360;
					}
					if( edge ) {
						rotY = 0;
					}
				} else {
					if( rotY <= 180.0f ) {
						rotY += angle;
						edge = rotY >= 180;
					} else {
						rotY -= angle;
						edge = rotY <= 180;
					}
					if( edge ) {
						rotY = 180;
					}
				}
				if( edge ) {
					this.mLeftFlgFix = this.mLeftFlgTmp;
				}
				this.gameObject.transform.localRotation = Quaternion.Euler( 0.0f, rotY, 0.0f );
			}

			// 弁慶が静止してないと移動しない
			if( this.IsFreeTime(true) ) {
				// 移動フラグの方向に動いて
				Vector3 pos = this.gameObject.transform.localPosition;
				// Walks along the finished facing: left means −x.
				pos.x += (MOVE_SPEED * deltaTime) * ( this.mLeftFlgFix ? -1 : 1 );

				// X が一定以上になってたら、位置を補正して動く方向を反転
				if( Mathf.Abs(pos.x) >= MOVE_EDGE ) {
					// Until the started turn completes, mLeftFlgFix keeps the old direction. The
					// monster is held at the edge in the meantime, and repeat ChangeLeftFlg calls
					// are ignored.
					pos.x = MOVE_EDGE * (pos.x < 0 ? -1 : 1);
					this.ChangeLeftFlg( !this.mLeftFlgFix, false );
				}

				// 位置を反映
				this.gameObject.transform.localPosition = pos;
			}
		}

		// Only one of action, attack and bounce advances per frame, in that order.
		if( this.mActionCount > 0 ) {
			// 弁慶だけ動作中
			this.mActionCount -= deltaTime;
			if( this.mActionCount <= 0 ) {
				this.mActionCount = 0;
			}
		} else if( this.mAttackNum > 0 ) {
			// 敵メインの攻撃動作中
			this.mAttackCount -= deltaTime;
			// At the end of each lunge the body returns to centre and the next lunge starts with a
			// full timer.
			if( this.mAttackCount <= 0 ) {
				this.SetBodyPosX(0, 0);
				this.mAttackNum--;
				this.mAttackCount = this.mAttackTime;
			} else {
				this.UpdateAttackPoseAndPos();
			}
		} else if( this.mPoninCount > 0 ) {
			// ぴょんぴょこしてる
			this.mPoninCount -= deltaTime;
			if( this.mPoninCount <= 0 ) {
				this.mPoninCount = 0;
			}
			float ratio = 0.0f;
			if( this.mPoninTime > 0 ) {
				// The scale swings by up to 10% in a sine wave. For example, at count = 0.75·time,
				// sin(1.5π) = −1, so ratio = −0.1. Without the switch that gives a scale of (1.1,
				// 0.9, 1.1). At count 0 the scale is back to 1.
				ratio = Mathf.Sin(Mathf.PI*2 * this.mPoninCount / this.mPoninTime) * 0.1f;
			}
			if( this.mPoninSwitch ) {
				this.ChangeScale(1+ratio,1-ratio,1+ratio);
			} else {
				this.ChangeScale(1-ratio,1+ratio,1-ratio);
			}
		}

		this.mPoseCount += deltaTime;
		if( this.mPoseCount >= POSE_INTERVAL ) {
			this.mPoseCount = 0;
			// During an action the poses cycle through STAND1, STAND2 and ATTACK. While idle they
			// alternate between the two stands. During an attack the pose is left to
			// UpdateAttackPoseAndPos.
			if( this.mActionCount > 0 ) {
				if( this.mPose == POSE.STAND1 ) {
					this.ChangePose(POSE.STAND2);
				} else if( this.mPose == POSE.STAND2 ) {
					this.ChangePose(POSE.ATTACK);
				} else {
					this.ChangePose(POSE.STAND1);
				}
			} else if( this.mAttackNum <= 0 ) {
				if( this.mPose == POSE.STAND1 ) {
					this.ChangePose(POSE.STAND2);
				} else if( this.mPose == POSE.STAND2 ) {
					this.ChangePose(POSE.STAND1);
				} else {
					this.ChangePose(POSE.STAND1);
				}
			}
		}
	}

	/// <summary>
	/// For a free, non-egg, non-enemy monster within 1.5 of the centre, a GetRand value of 0.2 or
	/// less starts a turn-around.
	/// </summary>
	public void UpdateMonsterBySec()
	{
		if( this.mParam.mMonsterId == MonsterId.ID.ZERO ) {
			return;
		}
		if( !this.mParam.IsEgg() ) {
			if( this.IsFreeTime(true) ) {
				if( !this.mEnemyFlg && RandomManager.Instance.GetRand() <= 0.2f ) {
					if( Mathf.Abs(this.gameObject.transform.localPosition.x) <= 1.5f ) {
						this.ChangeLeftFlg( !this.mLeftFlgFix, false );
					}
				}
			}
		}
	}

	/// <summary>
	/// Overwrites any turns still queued.
	/// </summary>
	public void DoRotate(int rotateNum)
	{
		this.mRotateNum = rotateNum;
	}

	public void DoAction(float actionTime)
	{
		if( this.mParam.mMonsterId == MonsterId.ID.ZERO ) {
			return;
		}
		this.mActionCount = actionTime;
	}

	/// <summary>
	/// Runs attackNum lunges of attackTime seconds each. sound1 plays at the start of each forward
	/// half, and sound2 at the start of each return half.
	/// </summary>
	public void DoAttack(float attackTime, float distanceX, float distanceY, int attackNum, SoundId.ID sound1, SoundId.ID sound2)
	{
		if( this.mParam.mMonsterId == MonsterId.ID.ZERO ) {
			return;
		}
		this.mAttackCount = attackTime;
		this.mAttackTime = attackTime;
		this.mAttackDistanceX = distanceX;
		this.mAttackDistanceY = distanceY;
		this.mAttackNum = attackNum;
		this.mAttackSoundSwitch = false;
		this.mAttackSound1 = sound1;
		this.mAttackSound2 = sound2;
		this.ChangePose(Monster.POSE.ATTACK);
	}

	/// <summary>
	/// A running bounce is not treated as busy here, so a bounce can restart mid-way. If more than
	/// 60% of the previous bounce remains, the phase flips; otherwise it resets. For example, with
	/// time 0.5 and 0.4 left, 0.4 &gt; 0.3 flips it. Returns true when the new bounce uses the
	/// normal phase.
	/// </summary>
	public bool DoPonin(float poninTime)
	{
		if( !this.IsFreeTime(false) ) {
			return false;
		}
		if( this.mPoninCount > (this.mPoninTime*0.6f) ) {
			this.mPoninSwitch = !this.mPoninSwitch;
		} else {
			this.mPoninSwitch = false;
		}
		this.mPoninTime = poninTime;
		this.mPoninCount = poninTime;
		return !this.mPoninSwitch;
	}

	public void DoDeath()
	{
		this.ChangeMonster(MonsterId.ID.GRAVE, this.mEnemyFlg);
		// Must follow ChangeMonster, which zeroes the bounce timers. A grave is never free, so
		// this 0.5 s bounce is set directly instead of through DoPonin.
		this.mPoninSwitch = false;
		this.mPoninTime = 0.5f;
		this.mPoninCount = this.mPoninTime;
	}

	private void SetBodyPosX(float x, float y)
	{
		Vector3 pos = this.mBodyGroup.transform.localPosition;
		// x is negated so that a positive distance moves the body toward the facing side: −x at 0°
		// and +x at 180°.
		pos.x = -x;
		pos.y = y;
		this.mBodyGroup.transform.localPosition = pos;
	}

	private void UpdateAttackPoseAndPos()
	{
		if( this.mAttackTime > 0 ) {
			// ratio goes from 0 to 1 over one lunge. Each half maps to 0→1 or 1→0 for x, while y
			// rises and falls in a triangle. For example, ratio 0.25 and ratio 0.75 both give x =
			// 0.5·distanceX at peak height distanceY.
			float ratio = 1 - ( this.mAttackCount / this.mAttackTime );
			if( ratio <= ATTACK_GO_BACK_RATIO ) {
				float ratioForPos = ratio / ATTACK_GO_BACK_RATIO;
				float ratioForPos2 = 1 - Mathf.Abs(ratioForPos - 0.5f)*2;
				this.SetBodyPosX( this.mAttackDistanceX * ratioForPos, this.mAttackDistanceY * ratioForPos2 );
				this.ChangePose(Monster.POSE.ATTACK);
				if( !this.mAttackSoundSwitch ) {
					this.mAttackSoundSwitch = true;
					AudioManager.Instance.PlayOneShotSe(this.mAttackSound1);
				}
			} else {
				float ratioForPos = 1 - ((ratio-ATTACK_GO_BACK_RATIO)/(1-ATTACK_GO_BACK_RATIO));
				float ratioForPos2 = 1 - Mathf.Abs(ratioForPos - 0.5f)*2;
				this.SetBodyPosX( this.mAttackDistanceX * ratioForPos, this.mAttackDistanceY * ratioForPos2 );
				this.ChangePose(Monster.POSE.STAND2);
				if( this.mAttackSoundSwitch ) {
					this.mAttackSoundSwitch = false;
					AudioManager.Instance.PlayOneShotSe(this.mAttackSound2);
				}
			}
		}
	}
}
