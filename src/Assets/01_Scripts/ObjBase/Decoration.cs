/*
 * Shows one of six decoration child objects chosen by DecorationId, and places the decoration at a
 * random x.
 */
using UnityEngine;

public class Decoration : ObjBase
{
	public GameObject DECO_TV;
	public GameObject DECO_FRIDGE;
	public GameObject DECO_TOILET;
	public GameObject DECO_EXCALIBUR;
	public GameObject DECO_STATUE;
	public GameObject DECO_HOURGLASS;

	private DecorationId.ID mDecorationId;

	protected override void SubAwake()
	{
		base.SubAwake();
	}

	protected override void SubStart()
	{
		base.SubStart();
		// Only the id is reset here; the children keep whatever active state the scene gave them
		// until a different id arrives.
		this.mDecorationId = DecorationId.ID.ZERO;
		this.ResetPosition();
	}

	/// <summary>
	/// Any id that matches none of the six, such as ZERO, hides all six objects.
	/// </summary>
	public void ChangeDecoration(DecorationId.ID id)
	{
		if( this.mDecorationId == id ) {
			return;
		}
		this.mDecorationId = id;

		this.DECO_TV.SetActive( id == DecorationId.ID.TV );
		this.DECO_FRIDGE.SetActive( id == DecorationId.ID.FRIDGE );
		this.DECO_TOILET.SetActive( id == DecorationId.ID.TOILET );
		this.DECO_EXCALIBUR.SetActive( id == DecorationId.ID.EXCALIBUR );
		this.DECO_STATUE.SetActive( id == DecorationId.ID.STATUE );
		this.DECO_HOURGLASS.SetActive( id == DecorationId.ID.HOURGLASS );
	}

	public void ResetPosition()
	{
		Vector3 pos = this.transform.localPosition;
		// Maps GetRand onto x = 8·r − 4. For example, r = 0 gives −4, r = 0.5 gives 0 and r = 1
		// gives 4.
		pos.x = RandomManager.Instance.GetRand() * 2 * 4 - 4;
		this.transform.localPosition = pos;
	}
}
