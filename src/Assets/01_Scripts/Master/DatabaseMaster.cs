/*
 * 図鑑
 */
public class DatabaseMaster {

	/*
	 * 図鑑収集率(0~1) ※育てたか倒したモンスター / ID 1~175、グループはZEROのみ(全グループ)
	 */
	public static float CalcDatabaseRatio ( SaveData saveData, GroupId.ID group ) {
		int wCount = 0;
		for( int i = 1; i < (int)MonsterId.ID.NUM; i++ ) {
			if( saveData.GetDatabaseBreedFlg( (MonsterId.ID)i ) || saveData.GetDatabaseKillFlg( (MonsterId.ID)i ) ) wCount++;
		}
		// Divides by 175 because ZERO is skipped. For example, 7 registered monsters give 0.04.
		return (float)wCount / ( (int)MonsterId.ID.NUM - 1 );
	}
}
