/*
 * モンスターのパラメータ表
 */
public class MonsterParamMaster {

	/*
	 * IDのパラメータをセット
	 */
	public static void SetParam ( ref MonsterParamData param, MonsterId.ID id ) {
		param.mMonsterId = id;
		switch( id ) {
			case MonsterId.ID.ZERO:
			case MonsterId.ID.EGG:
			// ZERO, EGG and GRAVE have no gauge. Every id without a case, including 13 to 175,
			// gets 20000.
			case MonsterId.ID.GRAVE:		param.mEnergyTankSize = 0;		break;
			case MonsterId.ID.BABYSLIME:	param.mEnergyTankSize = 1000;	break;
			case MonsterId.ID.SLIME:		param.mEnergyTankSize = 5000;	break;
			default:						param.mEnergyTankSize = 20000;	break;
		}
	}
}
