using UnityEngine;

/** Description: 코치 카드 타입 */
public class CoachCard : StaffCard
{
	/** 리더십1 스킬 적용 여부 */
	public bool leadershipType1;

	/** 리더십2 스킬 적용 여부 */
	public bool leadershipType2;

	/** 리더십3 스킬 적용 여부 */
	public bool leadershipType3;

	public EnchantInfo enchant = new EnchantInfo();

	public CoachCard() : base((int)CardType.Coach)
	{
	}

	/// <summary>
	/// Enchant count stops at 7: at 7 the call does nothing. Below 7 the count rises by one, and
	/// the level rises only on success. Example: count 6, level 4, success gives 7 and 5; the next
	/// call changes nothing.
	/// </summary>
	public void AddEnchant(bool success)
	{
		if(enchant.count == 7)
		{
			return;
		}

		enchant.count++;
		if(success)
		{
			enchant.level++;
		}
	}

	/// <summary>
	/// A count of 0 or 1 leaves both count and level unchanged, even a level of 2. Higher counts
	/// reset both to 1, e.g. count 5, level 3 becomes 1 and 1.
	/// </summary>
	public void ClearEnchant()
	{
		if(enchant.count <= 1)
		{
			return;
		}

		enchant.count = 1;
		enchant.level = 1;
	}

	public void ClearLeadership()
	{
		leadershipType1 = false;
		leadershipType2 = false;
		leadershipType3 = false;
	}
}
