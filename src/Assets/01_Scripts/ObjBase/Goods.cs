using UnityEngine;

/// <summary>
/// At most one goods object is shown at a time. mType records which one is running.
/// </summary>
public class Goods : ObjBase
{
	public enum TYPE
	{
		ZERO,
		DUMBBELL,
		PENCIL,
		BALL,
		BOOK,
	}

	private const float DISTANCE_FROM_MONSTER = 1.0f;
	private const float BALL_FIRST_WAIT_TIME = 0.4f;
	private const float BALL_ROUND_TIME = 0.8f;
	private const int BALL_ROUND_NUM = 3;
	private const float BOOK_TIME = 2.4f;

	public Dumbbell DUMBBELL;
	public Pencil PENCIL;
	public Ball BALL;
	public Book BOOK;

	private TYPE mType;

	protected override void SubAwake()
	{
		base.SubAwake();
		this.mType = TYPE.ZERO;
	}

	protected override void SubStart()
	{
		base.SubStart();
	}

	public void StartAction(TYPE type, float monsterPosX, bool monsterLeftFlg)
	{
		// ShowGoods runs before the null check, so ZERO hides every goods object and then returns.
		this.ShowGoods(type);
		ObjBase goods = this.GetGoods(type);
		if( goods == null ) {
			return;
		}
		Vector3 pos = goods.transform.localPosition;
		// The item is placed 1.0 beyond the side the monster faces. A left-facing monster at 2.0
		// puts it at 1.0.
		pos.x = monsterPosX + DISTANCE_FROM_MONSTER * ( monsterLeftFlg ? -1 : 1 );
		goods.transform.localPosition = pos;

		switch( type ) {
		case TYPE.DUMBBELL:	this.DUMBBELL.DoJump();	break;
		case TYPE.PENCIL:	this.PENCIL.DoStart(monsterLeftFlg);	break;
		case TYPE.BALL:		this.BALL.DoStart(monsterLeftFlg, BALL_FIRST_WAIT_TIME, BALL_ROUND_TIME, BALL_ROUND_NUM);	break;
		case TYPE.BOOK:		this.BOOK.DoStart(BOOK_TIME);	break;
		}
	}

	public void UpdateGoods(float deltaTime)
	{
		bool end = false;
		switch( this.mType ) {
		case TYPE.DUMBBELL:	end = this.DUMBBELL.UpdateDumbbell(deltaTime);	break;
		case TYPE.PENCIL:	end = this.PENCIL.UpdatePencil(deltaTime);	break;
		case TYPE.BALL:		end = this.BALL.UpdateBall(deltaTime);	break;
		case TYPE.BOOK:		end = this.BOOK.UpdateBook(deltaTime);	break;
		}
		// When the running item reports that it is done, all items are hidden and mType returns to
		// ZERO, so later updates do nothing.
		if( end ) {
			this.ShowGoods(TYPE.ZERO);
		}
	}

	private void ShowGoods(TYPE type)
	{
		this.mType = type;
		// Requires all four goods fields to be assigned in the inspector.
		this.DUMBBELL.gameObject.SetActive( type == TYPE.DUMBBELL );
		this.PENCIL.gameObject.SetActive( type == TYPE.PENCIL );
		this.BALL.gameObject.SetActive( type == TYPE.BALL );
		this.BOOK.gameObject.SetActive( type == TYPE.BOOK );
	}

	private ObjBase GetGoods(TYPE type)
	{
		switch( type ) {
		case TYPE.DUMBBELL:	return this.DUMBBELL;
		case TYPE.PENCIL:	return this.PENCIL;
		case TYPE.BALL:		return this.BALL;
		case TYPE.BOOK:		return this.BOOK;
		}
		return null;
	}
}
