/*
 * Shows the field background; only the plain field object exists.
 */
using UnityEngine;

public class Field : ObjBase
{
	public GameObject FIELD_PLAIN;

	private FieldId.ID mFieldId;

	protected override void SubAwake()
	{
		base.SubAwake();
	}

	protected override void SubStart()
	{
		base.SubStart();
		this.mFieldId = FieldId.ID.ZERO;
		this.ChangeField( FieldId.ID.PLAIN );
	}

	/// <summary>
	/// Returns true only when the id changed. SubStart sets ZERO and then PLAIN, so the plain field
	/// is shown at start.
	/// </summary>
	public bool ChangeField(FieldId.ID id)
	{
		if( this.mFieldId == id ) {
			return false;
		}
		this.mFieldId = id;

		this.FIELD_PLAIN.SetActive( id == FieldId.ID.PLAIN );
		return true;
	}
}
