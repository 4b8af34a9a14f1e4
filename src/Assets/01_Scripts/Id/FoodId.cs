/*
 * 餌ID
 */
public class FoodId {

	public enum ID {
		ZERO = 0,
		APPLE,				// りんご
		MEAT,				// 肉
	}

	/*
	 * ファイル名を取得 ※ZEROは番号
	 */
	public static string GetFileName ( ID id ) {
		switch( id ) {
			case ID.APPLE:	return "Apple";
			case ID.MEAT:	return "Meat";
		}
		// Ids without a case, including ZERO, return their number: ZERO gives "0".
		return ((int)id).ToString();
	}
}
