/*
 * Passes Unity's Awake, Start and Update to overridable Sub methods for derived objects.
 */
using UnityEngine;

public class ObjBase : MonoBehaviour
{
	protected virtual void SubAwake(){}
	protected virtual void SubStart(){}
	protected virtual void SubUpdate(){}

	private void Awake()
	{
		this.SubAwake();
	}

	private void Start()
	{
		this.SubStart();
	}

	private void Update()
	{
		this.SubUpdate();
	}
}
