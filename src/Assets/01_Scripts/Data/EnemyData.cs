/*
 * 敵モンスターのデータ
 */
public class EnemyData {

	private const int LIFE_PER_LEVEL = 100;	// レベル1あたりの体力

	private MonsterId.ID mMonsterId;
	private int mLevel;
	private int mLife;

	/*
	 * コンストラクタ
	 */
	public EnemyData () {
		InitData();
	}

	/*
	 * 初期化 ※敵なし
	 */
	public void InitData () {
		mMonsterId = MonsterId.ID.ZERO;
		mLevel = 0;
		mLife = 0;
	}

	/*
	 * レベルから初期化
	 */
	public void InitDataByLevel ( MonsterId.ID id, int level ) {
		mMonsterId = id;
		mLevel = level;
		// Life is level times 100, so level 26 starts with 2600. BreedingManager treats life at or
		// below zero as no enemy present.
		mLife = level * LIFE_PER_LEVEL;
	}

	public void AddLife ( int value ) {
		// Damage is passed as a negative value. Life is not clamped, so it can go below zero.
		mLife += value;
	}

	public int GetLife () {
		return mLife;
	}

	public MonsterId.ID GetMonsterId () {
		return mMonsterId;
	}

	public int GetLevel () {
		return mLevel;
	}
}
