/*
 * Tracks a player card's enchant state: level, attempt count, enchant type and two ability slots.
 * After each change made by SetLevel, AddEnchant, ClearEnchant, BlastEnchant or InjectEnchant, the
 * plus points and next-level points are recomputed through AbilityUtil. The three arrays are sized
 * LEVELUP_ABILITY_COUNT, and the copy constructor allocates fresh arrays, so a copy and its source
 * never share them. AddEnchant holds count to at most 7, and the fixed-jump methods write count 7
 * for the higher levels.
 */
using MaGuClientEnums;
using MaGuPacketLib.Enum;

public class EnchantInfo
{
    // 강화능력 갯수
    public const int LEVELUP_ABILITY_COUNT = 2;

    public byte level;      // 강화레벨
    public byte count;      // 강화횟수
    public bool isEnchantable; // 강화 가능한 선수 카드 여부
    public eEnchantType enchantType;    // 일반 강화, or폭강화

    public ePlayerAbility[] ability;    // 추가되는 능력 타입
    public int[] abilityPlusPoint;  // 추가되는 능력치
    public int[] abilityNextPoint;  // 다음 레벨의 능력치, 폭강화인 경우 count7을 기준으로 함

    public EnchantInfo()
    {
        // The arrays must exist before Clear, which writes their elements.
        ability = new ePlayerAbility[LEVELUP_ABILITY_COUNT];
        abilityPlusPoint = new int[LEVELUP_ABILITY_COUNT];
        abilityNextPoint = new int[LEVELUP_ABILITY_COUNT];

        Clear();
    }

    public EnchantInfo( EnchantInfo rvalue )
    {
        level = rvalue.level;
        count = rvalue.count;
        isEnchantable = rvalue.isEnchantable;
        enchantType = rvalue.enchantType;

        ability = new ePlayerAbility[LEVELUP_ABILITY_COUNT];
        ability[0] = rvalue.ability[0];
        ability[1] = rvalue.ability[1];

        abilityPlusPoint = new int[LEVELUP_ABILITY_COUNT];
        abilityPlusPoint[0] = rvalue.abilityPlusPoint[0];
        abilityPlusPoint[1] = rvalue.abilityPlusPoint[1];

        abilityNextPoint = new int[LEVELUP_ABILITY_COUNT];
        abilityNextPoint[0] = rvalue.abilityNextPoint[0];
        abilityNextPoint[1] = rvalue.abilityNextPoint[1];
    }

    public void Clear()
    {
        level = 0;
        count = 0;
        isEnchantable = false;
        enchantType = eEnchantType.enchantType_None;

        ability[0] = ePlayerAbility.PlayerAbil_NONE;
        ability[1] = ePlayerAbility.PlayerAbil_NONE;
        abilityPlusPoint[0] = 0;
        abilityPlusPoint[1] = 0;
        abilityNextPoint[0] = 0;
        abilityNextPoint[1] = 0;
    }

    // 현재 강화 정보를 기반으로 능력치 정보를 갱신함
    private void UpdateAbilPoint()
    {
        // Plus points come from the level first. The next-level call then reads those fresh plus
        // points together with count and level + 1, so the two calls can't be swapped.
        AbilityUtil.GetEnchantAbilityPlusPoint(level, ref abilityPlusPoint[0], ref abilityPlusPoint[1]);
        AbilityUtil.GetEnchantAbilityNextPoint(count, level + 1, abilityPlusPoint[0], abilityPlusPoint[1], ref abilityNextPoint[0], ref abilityNextPoint[1]);
    }

    // 강화레벨 설정, (UI Test or 강화 결과 수신 시 강화 레벨 갱신)
    public void SetLevel( int lv )
    {
        // Out-of-range values such as 8 or -1 are ignored, and the points are not recomputed.
        if (lv > 7 || lv < 0)
            return;

        level = (byte)lv;
        UpdateAbilPoint();
    }

    // 강화도전 시 카운트 1 증가, 강화 성공시 레벨 1 증가(개별강화시)
    public void AddEnchant( bool success )
    {
        // Seven attempts is the cap, so at count 7 nothing changes. At count 6, a success gives
        // count 7 and a level one higher.
        if (count == 7)
            return;
        count++;
        if (success)
            level++;

        UpdateAbilPoint();
    }

    public void ClearEnchant()
    {
        // The enchant is already cleared, so the recompute is skipped.
        if (count == 0)
            return;

        count = 0;
        level = 0;

        UpdateAbilPoint();
    }

    public void BlastEnchant( int lv )
    {
        // Level 3 sets count 3, and levels 5 to 7 set count 7. Any other value leaves count and
        // level as they were but still recomputes the points.
        switch( lv )
        {
        case 3:
            count = 3;
            level = 3;
            break;
        case 5:
            count = 7;
            level = 5;
            break;
        case 6:
            count = 7;
            level = 6;
            break;
        case 7:
            count = 7;
            level = 7;
            break;
        }

        UpdateAbilPoint();
    }

    public void InjectEnchant(int lv)
    {
        // Works like BlastEnchant, but has no level 3 case.
        switch (lv)
        {
            case 5:
                count = 7;
                level = 5;
                break;
            case 6:
                count = 7;
                level = 6;
                break;
            case 7:
                count = 7;
                level = 7;
                break;
        }

        UpdateAbilPoint();
    }

};
