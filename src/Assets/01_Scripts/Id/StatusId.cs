/*
 * ステータスID
 */
public class StatusId {

	/// <summary>
	/// Starts at 0 with HP. Unlike the other id enums, it has no ZERO member.
	/// </summary>
	public enum ID {
		HP,
		POWER,
		INTELLIGENCE,
		VITALITY,
		MENTAL,
		SPEED,
	}
}
