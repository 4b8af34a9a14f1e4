using System;

/*
 * 時間関係
 */
public class TimeUtil {

	private static readonly DateTime UNIX_EPOCH = new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc );

	/*
	 * UNIX時間(1970/1/1 UTCからの秒数)を取得
	 */
	public static long GetUnixTime ( DateTime time ) {
		// The time is converted to UTC first, so the local time zone does not shift the result.
		// Fractional seconds are truncated.
		return (long)( time.ToUniversalTime() - UNIX_EPOCH ).TotalSeconds;
	}
}
