/*
 * 図鑑のグループID
 */
public class GroupId {

	/// <summary>
	/// CalcDatabaseRatio ignores the group passed in and always counts every monster.
	/// </summary>
	public enum ID {
		ZERO = 0,			// 全グループ
	}
}
