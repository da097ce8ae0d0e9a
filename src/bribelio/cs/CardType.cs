/** Description: 카드의 종류 enum */
public static class CardType
{
	/** 알려지지 않은 카드 종류 */
	public const byte Unknown = 0x00;

	/** 타자 카드 종류 */
	public const byte Batter = 0x01;

	/** 투수 카드 종류 */
	public const byte Pitcher = 0x02;

	/** 선수 카드 종류 */
	public const byte Player = 0x03;

	/** 타자 기대주  카드 종류 */
	public const byte ProBatter = 0x04;

	/** 투수 기대주  카드 종류 */
	public const byte ProPitcher = 0x08;

	/** 선수 기대주 카드 종류 */
	public const byte ProPlayer = 0x0c;

	/** 코치 카드 종류 */
	public const byte Coach = 0x10;

	/** 응원단 카드 종류 */
	public const byte Cheer = 0x20;

	/** 운영진 카드 종류 */
	public const byte Staff = 0x30;

	/** 아이템 카드 종류 */
	public const byte Item = 0x80;

	/**
	 * Description: 매개변수로 들어온 카드가 타자 혹은 투수 카드인지 확인한다.
	 * @param type 카드 종류
	 */
	public static bool IsPlayer(byte type)
	{
		// Tests bits 0x01 and 0x02, so it is true for Batter, Pitcher and Player.
		return ((type & 0x03) != 0);
	}

	/**
	 * Description: 어떠한 카드가 기대주 카드인지를 확인한다.
	 * @param type 확인할 카드 값
	 */
	public static bool IsProspectPlayer(byte type)
	{
		// Tests bits 0x04 and 0x08, so it is true for ProBatter, ProPitcher and ProPlayer.
		return ((type & 0x0c) != 0);
	}

	public static bool IsStaff(byte type)
	{
		// Tests bits 0x10 and 0x20, so it is true for Coach, Cheer and Staff. Item (0x80) and
		// Unknown match none of these three tests.
		return ((type & 0x30) != 0);
	}
}
