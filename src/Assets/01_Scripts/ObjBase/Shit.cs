using UnityEngine;

public class Shit : ObjBase
{
	private const float APPEARANCE_TIME = 0.5f;

	private bool mExistFlg;
	private float mScale;
	private int mScaleDir;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mExistFlg = false;
		this.mScale = 0;
		this.mScaleDir = 0;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	public bool IsExist()
	{
		return this.mExistFlg;
	}

	public void DoAppearance(bool instant)
	{
		this.mExistFlg = true;
		this.ChangeScale( instant ? 1 : 0 );
		this.mScaleDir = instant ? 0 : 1;
	}

	public void DoDisappearance(bool instant)
	{
		this.mExistFlg = false;
		this.mScaleDir = -1;
		if( instant ) {
			this.ChangeScale(0);
		}
	}

	public void UpdateShit(float deltaTime)
	{
		if( this.mScaleDir == 0 ) {
			return;
		}
		this.ChangeScale( this.mScale + this.mScaleDir * deltaTime / APPEARANCE_TIME );
	}

	private void ChangeScale(float scale)
	{
		if( scale >= 1 || scale <= 0 ) {
			this.mScaleDir = 0;
			scale = scale >= 1 ? 1 : 0;
		}
		this.mScale = scale;
		this.transform.localScale = new Vector3(scale, scale, scale);
		this.gameObject.SetActive( scale > 0 || this.mExistFlg );
	}
}
