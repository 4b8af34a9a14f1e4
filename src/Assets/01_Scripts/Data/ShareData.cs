/*
 * シーン間で共有するデータ ※保存しない
 */
public class ShareData {

	/// <summary>
	/// Global.ChangeMonster sets this when a monster first enters the database. The demo data
	/// button resets it to ZERO.
	/// </summary>
	public MonsterId.ID mGetNewDatabase = MonsterId.ID.ZERO;	// 新しく図鑑に載ったモンスター ※ないときZERO
}
