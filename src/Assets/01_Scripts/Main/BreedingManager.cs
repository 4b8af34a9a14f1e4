using UnityEngine;
using UnityEngine.SceneManagement;

public class BreedingManager : SceneManagerBase {

	public RoomManager ROOM;						// 部屋

	/*
	 * 子: 初期化
	 */
	protected override void SubStart() {
		// The base setup runs before the room is built.
		base.SubStart();

		// 部屋のセットアップ
		SaveData wSaveData = Global.Instance.GetSaveData();
		EnemyData wEnemyData = Global.Instance.GetEnemyData();
		ROOM.ChangeMonster( wSaveData.GetMonsterId() );
		ROOM.ChangeDecoration( (DecorationId.ID)wSaveData.mCurrentDecorationId );
		// The enemy is only shown while its life is above zero. Otherwise ZERO hides it while the
		// level is still passed through.
		ROOM.ChangeEnemy( wEnemyData.GetLife() > 0 ? wEnemyData.GetMonsterId() : MonsterId.ID.ZERO, wEnemyData.GetLevel() );
		ROOM.SetRandomMonsterPosition();

		// 幕を開く
		OpenCurtain();
	}

	/*
	 * 子: 更新
	 */
	protected override void SubUpdate( float deltaTime ) {
		base.SubUpdate( deltaTime );
		ROOM.UpdateRoom( deltaTime, false );
	}

	/*
	 * 子: 起動時と、ゲーム中1秒おきに動く更新
	 */
	protected override void SubUpdateBySec() {
		base.SubUpdateBySec();
		ROOM.UpdateRoomBySec( false );

		// 敵の出現
		SaveData wSaveData = Global.Instance.GetSaveData();
		// Counts down once per second. An enemy spawns only on the tick that reaches zero and only
		// when no living enemy remains; otherwise that countdown is used up without a spawn.
		if( wSaveData.mEnemyWaitTime > 0 ) {
			wSaveData.mEnemyWaitTime--;
			if( wSaveData.mEnemyWaitTime == 0 && Global.Instance.GetEnemyData().GetLife() <= 0 ) {
				ROOM.ENEMY.ChangeRandomMonster( true );
				int wLevel = RandomManager.Instance.GetIntRand( 1, 101 );
				// ChangeRandomMonster has just picked the id, so GetEnemyId returns the new enemy.
				Global.Instance.GetEnemyData().InitDataByLevel( ROOM.GetEnemyId(), wLevel );
				ROOM.ChangeEnemy( ROOM.GetEnemyId(), wLevel );
			}
		}
	}

	/*
	 * 子: Escapeキーによる強制終了時の処理
	 */
	protected override void SubBackKeyAction() {
		base.SubBackKeyAction();

		AudioManager.Instance.PlayOneShotSe( SoundId.ID.SE_BUTTON );
		SceneManager.LoadScene("Title");
	}

	/*
	 * ボタンイベント: モンスターをタップ
	 */
	public void TapMonster() {
		ROOM.DoTapedMonsterAction();
		// The count is kept in memory and written only when the game saves.
		Global.Instance.GetSaveData().mTapNum++;
	}
}
