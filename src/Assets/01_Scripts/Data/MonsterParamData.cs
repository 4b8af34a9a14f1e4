/*
 * モンスターのパラメータ
 */
public class MonsterParamData {

	public MonsterId.ID mMonsterId;			// モンスターID
	/// <summary>
	/// This is 0 for ZERO, EGG and GRAVE, as set by MonsterParamMaster.
	/// </summary>
	public int mEnergyTankSize;				// 必殺ゲージの最大

	/*
	 * タマゴかどうか
	 */
	public bool IsEgg () {
		return mMonsterId == MonsterId.ID.EGG;
	}
}
