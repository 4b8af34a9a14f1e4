/*
 * 背景ID
 */
public class FieldId {

	/// <summary>
	/// ZERO is 0 and PLAIN is 1. New members must go after PLAIN to keep numbers.
	/// </summary>
	public enum ID {
		ZERO = 0,
		PLAIN,				// 草原
	}
}
