/*
 * Plays short frame-by-frame effects by showing one entry of OBJ_LIST at a time. PlayEffect shows
 * frame 0; UpdateEffect, called every frame, moves on every 0.1 s. GetObjectIndex maps an effect
 * and frame number to a list index. When it gives −1 or an index past the list, every object is
 * hidden and the effect stops.
 */
using System.Collections.Generic;
using UnityEngine;

public class Effect : ObjBase
{
	public GameObject VOXELS;
	public List<GameObject> OBJ_LIST;

	private EffectId.ID mEffectId;
	private int mCount;
	private float mWaitTime;
	/// <summary>
	/// Seconds each frame stays visible.
	/// </summary>
	private float ANIMATION_INTERVAL = 0.1f;

	protected override void SubAwake()
	{
		base.SubAwake();
	}

	protected override void SubStart()
	{
		base.SubStart();
		this.mEffectId = EffectId.ID.ZERO;
		this.mCount = 0;
		this.mWaitTime = 0;
		// ZERO maps to −1, so this hides every object. Its timer then ends on the first step
		// without showing anything.
		this.PlayEffect(EffectId.ID.ZERO);
	}

	public void PlayEffect( EffectId.ID id )
	{
		this.mEffectId = id;
		this.mCount = 0;
		this.mWaitTime = ANIMATION_INTERVAL;
		this.ChangeObject( this.GetObjectIndex( this.mEffectId, this.mCount ) );
	}

	public void UpdateEffect( float deltaTime )
	{
		// A wait of zero means no effect is running.
		if( this.mWaitTime <= 0 ) {
			return;
		}
		this.mWaitTime -= deltaTime;
		if( this.mWaitTime > 0 ) {
			return;
		}

		this.mCount++;
		int index = this.GetObjectIndex( this.mEffectId, this.mCount );
		if( index < 0 || this.OBJ_LIST.Count <= index ) {
			this.mWaitTime = 0;
			this.ChangeObject(-1);
			return;
		}
		this.ChangeObject( index );
		this.mWaitTime = ANIMATION_INTERVAL;
	}

	public void SetLocalPosX(float x)
	{
		Vector3 pos = this.transform.localPosition;
		pos.x = x;
		this.transform.localPosition = pos;
	}

	public void SetLeftFlg(bool left)
	{
		this.VOXELS.transform.localRotation = Quaternion.Euler( 0.0f, left ? 0 : 180, 0.0f);
	}

	/// <summary>
	/// BLOW, SLASH, FLASH, FIRE and WATER have three frames each, starting at 0, 3, 6, 9 and 12.
	/// For example, SLASH frame 2 gives 5. LEAF and DARKBALL play four frames, base, +1, +2, +1,
	/// from 15 and 18, so OBJ_LIST needs 21 entries for every effect to show.
	/// </summary>
	public int GetObjectIndex(EffectId.ID id, int count)
	{
		switch( id ) {
		case EffectId.ID.BLOW:		if( 0 <= count && count <= 2 ) {return 0+count;}	break;
		case EffectId.ID.SLASH:		if( 0 <= count && count <= 2 ) {return 3+count;}	break;
		case EffectId.ID.FLASH:		if( 0 <= count && count <= 2 ) {return 6+count;}	break;
		case EffectId.ID.FIRE:		if( 0 <= count && count <= 2 ) {return 9+count;}	break;
		case EffectId.ID.WATER:		if( 0 <= count && count <= 2 ) {return 12+count;}	break;
		case EffectId.ID.LEAF:
			if( count == 0 ) {return 15;}
			if( count == 1 || count == 3 ) {return 16;}
			if( count == 2 ) {return 17;}
			break;
		case EffectId.ID.DARKBALL:
			if( count == 0 ) {return 18;}
			if( count == 1 || count == 3 ) {return 19;}
			if( count == 2 ) {return 20;}
			break;
		}
		return -1;
	}

	/// <summary>
	/// Passing −1 hides all of them.
	/// </summary>
	private void ChangeObject( int index )
	{
		for( int i=0; i<this.OBJ_LIST.Count; i++ ) {
			this.OBJ_LIST[i].SetActive( i == index );
		}
	}
}
