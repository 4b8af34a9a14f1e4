/*
 * Shows a food made of three voxel stages loaded from Resources, and animates it being eaten.
 * ChangeFood replaces the loaded stages, ChangePicNo shows one stage, and DoEaten starts a
 * countdown. UpdateFood, called every frame, moves through the stages with that countdown. When
 * the countdown ends it clears the food back to ZERO.
 */
using System.Collections.Generic;
using UnityEngine;

public class Food : ObjBase
{
	private FoodId.ID mFoodId;
	/// <summary>
	/// Holds this food's instantiated stage objects, indexed by stage number.
	/// </summary>
	private List<GameObject> mBodyList = new List<GameObject>();
	private int mPicNo;
	private float mEatenCount;
	private float mEatenThreshold1;
	private float mEatenThreshold2;
	private bool mLeftFlg;

	protected override void SubAwake()
	{
		base.SubAwake();
	}

	protected override void SubStart()
	{
		base.SubStart();
		this.mFoodId = FoodId.ID.ZERO;
		this.mPicNo = 0;
		this.mEatenCount = 0;
		this.mEatenThreshold1 = this.mEatenThreshold2 = 0;
		this.mLeftFlg = true;
	}

	public void ChangeFood(FoodId.ID id)
	{
		if( this.mFoodId == id ) {
			return;
		}
		this.mFoodId = id;

		// Old stage objects are destroyed before the new ones load, so this object only ever holds
		// one food's stages.
		for( int i=0; i<this.mBodyList.Count; i++ ) {
			Destroy( this.mBodyList[i] );
		}
		this.mBodyList.Clear();

		string foodFileName = FoodId.GetFileName(id);
		for( int i=0; i<3; i++ ) {
			string fileName = foodFileName + (i+1);
			// Each stage is loaded from Voxels/Foods/<name>/<name>1 to <name>3.
			string path = "Voxels/Foods/" + foodFileName + "/" + fileName;
			GameObject fileObj = Resources.Load(path) as GameObject;
			GameObject bodyObj = Instantiate(fileObj, Vector3.zero, Quaternion.identity) as GameObject;
			bodyObj.SetActive(false);
			bodyObj.transform.parent = this.transform;
			bodyObj.transform.localPosition = Vector3.zero;
			bodyObj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			this.mBodyList.Add(bodyObj);
		}
		this.ChangeScale(1.0f);
		// ChangePicNo ignores a number that is already set, so −1 forces the new objects to show
		// stage 0.
		this.mPicNo = -1;
		this.ChangePicNo(0);
	}

	public void ChangeScale(float scale)
	{
		for( int i=0; i<this.mBodyList.Count; i++ ) {
			// Depth is scaled three times as much as width and height.
			this.mBodyList[i].transform.localScale = new Vector3(scale*0.2f, scale*0.2f, scale*0.6f);
		}
	}

	public bool IsLeft()
	{
		return this.mLeftFlg;
	}

	public void ChangeLeftFlg(bool flg)
	{
		this.gameObject.transform.localRotation = Quaternion.Euler( 0.0f, flg ? 0 : 180, 0.0f);
		this.mLeftFlg = flg;
	}

	public void UpdateFood(float deltaTime)
	{
		if( this.mFoodId == FoodId.ID.ZERO ) {
			return;
		}
		// Example for DoEaten(3): thresholds are 2 and 1. Stage 0 shows above 2, stage 1 from 2
		// down, and stage 2 from 1 down. At 0 the food is cleared. The eat sound plays once on
		// each change, because ChangePicNo returns false when nothing changed.
		if( this.mEatenCount > 0 ) {
			this.mEatenCount -= deltaTime;
			if( this.mEatenCount <= 0 ) {
				this.mEatenCount = 0;
				this.ChangeFood(FoodId.ID.ZERO);
				AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_EAT);
			} else if( this.mEatenCount <= this.mEatenThreshold2 ) {
				if( this.ChangePicNo(2) ) {
					AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_EAT);
				}
			} else if( this.mEatenCount <= this.mEatenThreshold1 ) {
				if( this.ChangePicNo(1) ) {
					AudioManager.Instance.PlayOneShotSe(SoundId.ID.SE_EAT);
				}
			} else {
				this.ChangePicNo(0);
			}
		}
	}

	/// <summary>
	/// Does nothing if no food is loaded.
	/// </summary>
	public void DoEaten(float time)
	{
		if( this.mFoodId == FoodId.ID.ZERO ) {
			return;
		}
		this.mEatenCount = time;
		this.mEatenThreshold2 = time / 3;
		this.mEatenThreshold1 = this.mEatenThreshold2 * 2;
	}

	/// <summary>
	/// Returns whether the stage changed. With food ZERO every stage is hidden.
	/// </summary>
	public bool ChangePicNo(int no)
	{
		if( this.mPicNo == no ) {
			return false;
		}
		this.mPicNo = no;
		for( int i=0; i<this.mBodyList.Count; i++ ) {
			this.mBodyList[i].SetActive( i == no && this.mFoodId != FoodId.ID.ZERO );
		}
		return true;
	}
}
