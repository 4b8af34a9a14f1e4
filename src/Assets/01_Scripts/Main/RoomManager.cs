/*
 * Single entry point over the room's scene objects: each call coordinates the player monster, the
 * enemy, food, training goods, droppings, decoration, background and the battle button. Actions
 * that occupy the monster first check IsFreeTime(true) and return false when it is busy. Otherwise
 * they start a timed monster action and place the related object beside the monster according to
 * IsLeft. Per-frame and per-second updates are forwarded to the objects, and pause freezes only
 * the player monster.
 */
using UnityEngine;

public class RoomManager : MonoBehaviour {

	public Food FOOD;						// 餌
	public Goods GOODS;						// 筋トレグッズ
	public Monster MONSTER;					// マイモンスター
	public Shit SHIT;						// うんち
	public Monster ENEMY;					// 敵モンスター
	public Decoration DECORATION;			// 装飾アイテム
	public Field FIELD;						// 背景

	public BattleButton BTN_BATTLE;			// 冒険ボタン

	private const float EAT_TIME = 2.5f;	// 食べている時間
	private const float SHIT_TIME = 0.5f;	// うんちが出る時間

	/*
	 * 更新
	 */
	public void UpdateRoom ( float deltaTime, bool pause ) {
		FOOD.UpdateFood( deltaTime );
		GOODS.UpdateGoods( deltaTime );
		// Pause skips only the player monster; food, goods, droppings and the enemy keep updating.
		if( !pause ) MONSTER.UpdateMonster( deltaTime );
		SHIT.UpdateShit( deltaTime );
		ENEMY.UpdateMonster( deltaTime );
	}

	public void UpdateRoomBySec ( bool pause ) {
		if( !pause ) MONSTER.UpdateMonsterBySec();
		ENEMY.UpdateMonsterBySec();
	}

	/*
	 * 自分のモンスター変更
	 */
	public void ChangeMonster ( MonsterId.ID id ) {
		MONSTER.ChangeMonster( id, false );
		MONSTER.DoPonin( 0.2f );
	}

	/*
	 * 自分のモンスター解放
	 */
	public void ReleaseMonster () {
		MONSTER.ReleaseMonster();
	}

	/*
	 * 自分のモンスターIDを取得
	 */
	public MonsterId.ID GetMyMonsterId () {
		return MONSTER.GetMonsterId();
	}

	/*
	 * モンスターの出現場所をランダム
	 */
	public void SetRandomMonsterPosition () {
		MONSTER.SetRandomPosition();
		ENEMY.SetRandomPosition();
	}

	/*
	 * 敵モンスター変更
	 */
	public void ChangeEnemy ( MonsterId.ID id, int level ) {
		ENEMY.ChangeMonster( id, true );
		// ZERO means there is no enemy, so the battle button is disabled; any other ID enables it
		// for the given level.
		if( id == MonsterId.ID.ZERO ) BTN_BATTLE.DoDisableButton();
		else BTN_BATTLE.DoEnableButton( level );
	}

	/*
	 * 敵モンスター解放
	 */
	public void ReleaseEnemy () {
		ENEMY.ReleaseMonster();
		BTN_BATTLE.DoDisableButton();
	}

	/*
	 * 敵モンスターIDを取得
	 */
	public MonsterId.ID GetEnemyId () {
		return ENEMY.GetMonsterId();
	}

	/*
	 * 餌をあげる
	 */
	public bool GiveFood ( FoodId.ID id ) {
		if( !MONSTER.IsFreeTime(true) ) return false;
		// The monster's action and the food's eaten animation get the same EAT_TIME of 2.5 s.
		MONSTER.DoAction( EAT_TIME );
		FOOD.ChangeFood ( id );
		FOOD.ChangeLeftFlg( !MONSTER.IsLeft() );
		Vector3 wPos = FOOD.transform.localPosition;
		// Food is placed 1 unit left of the monster when IsLeft is true and 1 unit right
		// otherwise: at x = 2 that is 1 or 3. The food's own left flag is the opposite of the
		// monster's.
		wPos.x = MONSTER.transform.localPosition.x + 1.0f * ( MONSTER.IsLeft() ? -1 : 1 );
		FOOD.transform.localPosition = wPos;
		FOOD.DoEaten( EAT_TIME );
		return true;
	}

	/*
	 * 鍛錬する
	 */
	public bool DoTraining ( StatusId.ID id ) {
		if( !MONSTER.IsFreeTime(true) ) return false;
		// Each status picks a goods prop and a monster motion. VITALITY and SPEED use DoAttack
		// with their own timings and sounds instead of a fixed DoAction. HP also spins the monster
		// and plays a sound. Any other ID falls back to a 2 s action with no prop.
		switch( id ) {
			case StatusId.ID.HP:
				GOODS.StartAction( Goods.TYPE.ZERO, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				MONSTER.DoRotate( 4 );
				MONSTER.DoAction( 2.6f );
				AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_MEDITATION );
				break;
			case StatusId.ID.POWER:
				GOODS.StartAction( Goods.TYPE.DUMBBELL, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				MONSTER.DoAction( EAT_TIME );
				break;
			case StatusId.ID.INTELLIGENCE:
				GOODS.StartAction( Goods.TYPE.PENCIL, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				MONSTER.DoAction( EAT_TIME );
				break;
			case StatusId.ID.VITALITY:
				GOODS.StartAction( Goods.TYPE.BALL, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				MONSTER.DoAttack ( 0.8f, 0.8f, 0.4f, 3, SoundId.ID.SE_ZERO, SoundId.ID.SE_BOUND_BALL );
				break;
			case StatusId.ID.MENTAL:
				GOODS.StartAction( Goods.TYPE.BOOK, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				MONSTER.DoAction( 2.4f );
				break;
			case StatusId.ID.SPEED:
				GOODS.StartAction( Goods.TYPE.ZERO, MONSTER.transform.localPosition.x, MONSTER.IsLeft() );
				// Passes true when the monster is right of x = 0, which sets its direction before
				// the dash.
				MONSTER.ChangeLeftFlg( (MONSTER.transform.localPosition.x > 0.0f), true, 0 ); 
				MONSTER.DoAttack ( 0.8f, 3.5f, 0.25f, 3, SoundId.ID.SE_DASH, SoundId.ID.SE_DASH );
				break;
			default:
				MONSTER.DoAction( 2.0f );
				break;
		}
		return true;
	}

	/*
	 * 死亡時のアクション
	 */
	public void DoDeathAction () {
		MONSTER.DoDeath();
	}

	/*
	 * 背景変更
	 */
	public bool ChangeField ( FieldId.ID id ) {
		// Returns true even when the field did not change; the decoration is repositioned only
		// after a successful change.
		if( FIELD.ChangeField( id ) ) DECORATION.ResetPosition();  // 変更に成功した時だけ位置をリセット
		return true;
	}

	/*
	 * 装飾アイテム変更
	 */
	public bool ChangeDecoration ( DecorationId.ID id ) {
		DECORATION.ChangeDecoration( id );
		// Only HOURGLASS sets the don't-move flag; any other decoration clears it.
		MONSTER.SetDontMoveFlg( id == DecorationId.ID.HOURGLASS );
		return true;
	}

	/*
	 * 排泄物が存在するかどうか
	 */
	public bool IsExistShit () {
		return SHIT.IsExist();
	}

	/*
	 * モンスターが空いている時間かどうか
	 * poninCheck: ポニン中に入るかどうか
	 */
	public bool IsMonsterFreeTime ( bool poninCheck ) {
		return MONSTER.IsFreeTime( poninCheck );
	}

	/*
	 * 排泄物出現
	 */
	public bool AppearanceShit ( bool instant ) {
		// An instant appearance skips the busy check but still occupies the monster for SHIT_TIME.
		if( !MONSTER.IsFreeTime(true) && !instant ) return false;
		MONSTER.DoAction ( SHIT_TIME );
		Vector3 wPos = SHIT.transform.localPosition;
		// The dropping is placed 0.8 units on the side opposite the food: +0.8 when IsLeft is
		// true, -0.8 otherwise.
		wPos.x = MONSTER.transform.localPosition.x + 0.8f * ( MONSTER.IsLeft() ? 1 : -1 );
		SHIT.transform.localPosition = wPos;
		SHIT.DoAppearance( instant );
		return true;
	}

	/*
	 * 排泄物消滅
	 */
	public void DisappearanceShit ( bool instant ) {
		SHIT.DoDisappearance( instant );
	}

	// ユーザーから叩かれたとき
	public void DoTapedMonsterAction () {
		// The voice plays only when DoPonin returns true.
		if( MONSTER.DoPonin( 0.2f ) ) AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_MONSTER_VOICE );
	}
}
