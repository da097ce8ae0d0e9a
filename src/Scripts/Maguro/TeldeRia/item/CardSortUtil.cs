using System.Collections.Generic;

/// <summary>
/// CardSortUtil
/// - 설명]
/// 저장소 별로 카드 정렬 기능
/// 타자, 투수, 야수 개다르게
/// 인벤토리도 게임 시작(유저 세션 유지)하는 동안 정렬 상태 유지
/// 예비 카드 보관함도 게이 시작하는 동안 정렬 상태 유지
/// </summary>
public class CardSortUtil : Singleton<CardSortUtil>
{
    /// <summary>
    /// CardType
    /// - 설명]
    /// 투수 (PITCHER), 타자 (BATTER), 야수 (STAFF)
    /// </summary>
    public enum CardType
    {
        PITCHER = 0,
        BATTER = 1,
        STAFF = 2,
    }

    /// <summary>
    /// eSortType
    /// - 설명]
    /// 투수, 타자 카드 정렬 조건
    /// 값 수정하지 말것
    /// </summary>
    public enum eSortType
    {
        /// <summary>
        /// SORT_NONE is outside all three ranges below, so SortCard ignores it and ComparePlayer
        /// treats every pair of cards as equal under it.
        /// </summary>
        SORT_NONE = 0,

        /// <summary>
        /// Several names share a value: 1 is both the pitcher start and the first common stuff, 33
        /// is both the batter start and SORT_POWER, and 38 is both the base start and SORT_YEAR. A
        /// switch label or dictionary key can hold only one name per value, so the code uses the
        /// START names where power and year are meant.
        /// </summary>
        SORT_PITCHER_CONDITION_START = 1, // 투수 카드 정렬 조건 시작

        SORT_PITCHER_COMMON_STUFF_START = 1, // 보통 스테파 시작
        /// <summary>
        /// Values 1..29 are passed straight to GetStuffStat as stuff indices, so they must stay
        /// aligned with the stuff table. LoadSortMap fills only 1..21.
        /// </summary>
        SORT_PITCHER_COMMON_STUFF_END = 29, // 보통 스테파 끝

        SORT_PITCHER_SPECIAL_STUFF = 30, // 특수구 스테파

        SORT_STAMINA = 31, // 스테미너
        SORT_CONTROL = 32, // 제구

        SORT_PITCHER_CONDITION_END = 32, // 투수 카드 정렬 조건 끝

        // ========================================

        SORT_BATTER_CONDITION_START = 33, // 타자 카드 정렬 조건 시작

        SORT_POWER = 33, // 파워
        SORT_CONTACT = 34, // 컨택트
        SORT_SPEED = 35, // 스피드
        SORT_THROW = 36, // 송구
        SORT_DEFENSE = 37, // 수비

        SORT_BATTER_CONDITION_END = 37, // 타자 카드 정렬 조건 끝

        // ========================================

        SORT_BASE_CONDITION_START = 38, // 기본 정렬 조건 시작

        SORT_YEAR = 38, // 데뷔년도
        SORT_TEAM = 39, // 소속팀
        SORT_POSITION = 40, // 포지션
        SORT_CARD_GRADE = 41, // 카드등급
        SORT_PRICE = 42, // 가격

        SORT_BASE_CONDITION_END = 42, // 기본 정렬 조건 끝

        /// <summary>
        /// SORT_COUNT is never a map key, which makes it the "exclude nothing" default for
        /// exceptType.
        /// </summary>
        SORT_COUNT = 43,
    }

    /// <summary>
    /// eStorage
    /// - 설명]
    /// 저장소
    /// </summary>
    public enum eStorage
    {
        DECK = 0,
        RESERVE = 1,
        INVEN = 2,
    }

    eSortType compareStuff;         // 투수 구종 정렬용

    /// <summary>
    /// These hold the last condition applied per storage and card type. Only RESERVE and INVEN are
    /// tracked, and Initialize resets them all to SORT_NONE.
    /// </summary>
    public eSortType sortConditionBatterReserve;     // 예비 보관함 타자 정렬 조건
    public eSortType sortConditionPitcherReserve;    // 예비 보관함 투수 정렬 조건
    public eSortType sortConditionStaffReserve;      // 예비 보관함 야수 정렬 조건

    public eSortType sortConditionBatterInven;       // 인벤토리 타자 정렬 조건
    public eSortType sortConditionPitcherInven;      // 인벤토리 투수 정렬 조건
    public eSortType sortConditionStaffInven;        // 인벤토리 야수 정렬 조건

    /// <summary>
    /// This is shared state read by every comparer. StableSort and UnstableSort set it before each
    /// sort.
    /// </summary>
    private eSortType _sortType;
    private Dictionary<eSortType, string> _sortStringMap = new Dictionary<eSortType, string>();
    private bool _isDescending = true;

    /// <summary>
    /// void Initialize()
    /// - 설명]
    /// 옵션 초기화. 현재 세션 게임 플레이 동안 정렬 옵션을 저장하고 있음
    /// </summary>
    public void Initialize()
    {
        // LoadSortMap uses Dictionary.Add, so a second Initialize on the same instance throws on
        // the first duplicate key.
        LoadSortMap();

        sortConditionBatterReserve = eSortType.SORT_NONE;
        sortConditionPitcherReserve = eSortType.SORT_NONE;
        sortConditionStaffReserve = eSortType.SORT_NONE;
        sortConditionBatterInven = eSortType.SORT_NONE;
        sortConditionPitcherInven = eSortType.SORT_NONE;
        sortConditionStaffInven = eSortType.SORT_NONE;

        compareStuff = eSortType.SORT_NONE;
    }

    /// <summary>
    /// void LoadSortMap()
    /// - 설명]
    /// 정렬 조건 문자열 맵 초기화
    /// </summary>
    void LoadSortMap()
    {
        // The VeteranFood index helpers assume NONE, year, team, position and grade come out in
        // the order they are added here.
        _sortStringMap.Add(eSortType.SORT_NONE, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_NONE.ToString()));
        // Year is registered under SORT_BASE_CONDITION_START (value 38). Adding SORT_YEAR as well
        // would throw a duplicate-key error.
        _sortStringMap.Add(eSortType.SORT_BASE_CONDITION_START, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_BASE_CONDITION_START.ToString()));
        _sortStringMap.Add(eSortType.SORT_TEAM, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_TEAM.ToString()));
        _sortStringMap.Add(eSortType.SORT_POSITION, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_POSITION.ToString()));
        _sortStringMap.Add(eSortType.SORT_CARD_GRADE, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_CARD_GRADE.ToString()));
        // Power is registered under SORT_BATTER_CONDITION_START (value 33).
        _sortStringMap.Add(eSortType.SORT_BATTER_CONDITION_START, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_BATTER_CONDITION_START.ToString()));
        _sortStringMap.Add(eSortType.SORT_CONTACT, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_CONTACT.ToString()));
        _sortStringMap.Add(eSortType.SORT_SPEED, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_SPEED.ToString()));
        _sortStringMap.Add(eSortType.SORT_THROW, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_THROW.ToString()));
        _sortStringMap.Add(eSortType.SORT_DEFENSE, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_DEFENSE.ToString()));
        _sortStringMap.Add(eSortType.SORT_STAMINA, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_STAMINA.ToString()));
        // SORT_PRICE is never added, so it is never offered and GetSortType can never return it.
        _sortStringMap.Add(eSortType.SORT_CONTROL, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_CONTROL.ToString()));

        _sortStringMap.Add(eSortType.SORT_PITCHER_SPECIAL_STUFF, UnitySingleton<StringManager>.Instance.Get(eSortType.SORT_PITCHER_SPECIAL_STUFF.ToString()));

        // Only indices 1..21 pass the checks below. Each stuff index doubles as the eSortType
        // value; for example, stuff 5 becomes key (eSortType)5 inside the common stuff range.
        for (int i = 0; i < 998; ++i)
        {
            if (i < 1)
                continue;
            if (i > 21)
                continue;
            StuffInfo info = UnitySingleton<TableManager>.Instance.GetStuffInfo(i);
            // Missing stuff rows are skipped, so the pitcher condition list can have gaps.
            if (null == info)
                continue;
            // If a stuff name equals another entry's text, GetSortType maps that text to whichever
            // key the enumeration reaches first.
            _sortStringMap.Add((eSortType)i, info.stuffName);
        }
    }

    #region Additional Sort methods for MaguroClient

    /// <summary>
    /// void SortItem()
    /// - 설명]
    /// 아이템은 UI에 따라 여기서 정렬해서 넘김
    /// </summary>
    public void SortItem()
    {
        // This runs in two passes. The first orders by name ascending, with index breaking ties.
        // The second orders categories descending and names ascending within a category, so the
        // first pass only settles order among items with the same category and name.
        StableSort(UnitySingleton<CardManager>.Instance.GetReserveItemCardList(), CompareItem, eSortType.SORT_NONE, false);
        StableSort(UnitySingleton<CardManager>.Instance.GetReserveItemCardList(), CompareItemCategory, eSortType.SORT_NONE, true);
    }

    /// <summary>
    /// void SortCard(eStorage storage, CardType type, string sortType)
    /// - 설명]
    /// 정렬 조건 문자열로 카드 정렬
    /// </summary>
    public void SortCard(eStorage storage, CardType type, string sortTypeString)
    {
        // Text not in the map yields SORT_NONE. The overload below rejects it, leaving the lists
        // and stored conditions unchanged.
        eSortType sortType = GetSortType(sortTypeString);
        SortCard(storage, type, sortType);
    }

    /// <summary>
    /// void SortCard()
    /// - 설명]
    /// 리프레쉬 하지 않음
    /// _isDescending flag로 결정하지 않고 정렬할 용도로 사용
    /// </summary>
    public void SortCard(eStorage storage, CardType type, eSortType sortType)
    {
        // The guard accepts a value from any of the three ranges whatever the card type. Per-type
        // filtering happens only in the list builders.
        if (false == IsCorrectSortTypeBase(sortType) &&
            false == IsCorrectSortTypeBatter(sortType) &&
            false == IsCorrectSortTypePitcher(sortType))
            return;

        // Year, team and position sort ascending; every stat and grade condition sorts descending.
        // SORT_BASE_CONDITION_START here is SORT_YEAR.
        bool bIsDescending = true;
        switch (sortType)
        {
            case eSortType.SORT_BASE_CONDITION_START:
            case eSortType.SORT_TEAM:
            case eSortType.SORT_POSITION:
                bIsDescending = false;
                break;
        }

        if (type == CardType.BATTER)
        {
            SortBatter(storage, sortType, bIsDescending);
            // The condition is stored only after the sort. DECK is neither sorted nor recorded.
            if (storage == eStorage.INVEN)
                sortConditionBatterInven = sortType;
            else if (storage == eStorage.RESERVE)
                sortConditionBatterReserve = sortType;
        }
        else if (type == CardType.PITCHER)
        {
            compareStuff = sortType;
            SortPitcher(storage, sortType, bIsDescending);

            if (storage == eStorage.INVEN)
                sortConditionPitcherInven = sortType;
            else if (storage == eStorage.RESERVE)
                sortConditionPitcherReserve = sortType;
        }
        else if (type == CardType.STAFF)
        {
            SortStaff(storage, sortType, bIsDescending);

            if (storage == eStorage.INVEN)
                sortConditionStaffInven = sortType;
            else if (storage == eStorage.RESERVE)
                sortConditionStaffReserve = sortType;
        }
    }

    /// <summary>
    /// eSortType GetSortType(string sortType)
    /// - 설명]
    /// 문자열에 해당하는 정렬 조건 반환
    /// </summary>
    public eSortType GetSortType(string sortType)
    {
        // This is a reverse lookup by display text and is linear in the map size.
        if (false == _sortStringMap.ContainsValue(sortType))
            return eSortType.SORT_NONE;

        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            if (pair.Value != sortType)
                continue;

            return pair.Key;
        }
        
        return eSortType.SORT_NONE;
    }

    /// <summary>
    /// Dictionary<eSortType, string> GetSortStringDictionary(CardType type, eSortType exceptType=(int)eSortType.SORT_COUNT)
    /// - 설명]
    /// 카드 타입에 따라 정렬 조건 반환
    /// exceptType 은 이미 선택된 정렬 옵션 제외용
    /// </summary>
    public Dictionary<eSortType, string> GetSortStringDictionary(CardType type, eSortType exceptType = eSortType.SORT_COUNT)
    {
        Dictionary<eSortType, string> sortDictionary = new Dictionary<eSortType, string>();
        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            // SORT_NONE is always included, even when passed as exceptType, because it is checked
            // before the exclusion.
            if (eSortType.SORT_NONE == pair.Key)
            {
                sortDictionary.Add(pair.Key, pair.Value);
                continue;
            }
            if (pair.Key == exceptType)
                continue;

            // Batters get the base and batter ranges, pitchers the base and pitcher ranges, and
            // staff only the base range. A CardType outside these three falls through and keeps
            // every key.
            switch (type)
            {
                case CardType.BATTER:
                    if (false == IsCorrectSortTypeBase(pair.Key) && false == IsCorrectSortTypeBatter(pair.Key))
                        continue;
                    break;

                case CardType.PITCHER:
                    if (false == IsCorrectSortTypeBase(pair.Key) && false == IsCorrectSortTypePitcher(pair.Key))
                        continue;
                    break;

                case CardType.STAFF:
                    if (false == IsCorrectSortTypeBase(pair.Key))
                        continue;
                    break;
            }

            sortDictionary.Add(pair.Key, pair.Value);
        }

        return sortDictionary;
    }

    /// <summary>
    /// List<string> GetSortStringList(CardType type, eSortType exceptType=(int)eSortType.SORT_COUNT)
    /// - 설명]
    /// 카드 타입에 따라 정렬 조건 반환
    /// exceptType 은 이미 선택된 정렬 옵션 제외용
    /// </summary>
    public List<string> GetSortStringList(CardType type, eSortType exceptType = eSortType.SORT_COUNT)
    {
        List<string> sortList = new List<string>();
        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            if (eSortType.SORT_NONE == pair.Key)
            {
                sortList.Add(pair.Value);
                continue;
            }
            if (pair.Key == exceptType)
                continue;

            switch (type)
            {
                case CardType.BATTER:
                    if (false == IsCorrectSortTypeBase(pair.Key) && false == IsCorrectSortTypeBatter(pair.Key))
                        continue;
                    break;

                case CardType.PITCHER:
                    if (false == IsCorrectSortTypeBase(pair.Key) && false == IsCorrectSortTypePitcher(pair.Key))
                        continue;
                    break;

                case CardType.STAFF:
                    if (false == IsCorrectSortTypeBase(pair.Key))
                        continue;
                    break;
            }

            sortList.Add(pair.Value);
        }

        return sortList;
    }

    /// <summary>
    /// This returns a fixed set (NONE, year, team, position, grade) in map enumeration order.
    /// </summary>
    public List<string> GetSortStringListForVeteranFood()
    {
        List<string> sortList = new List<string>();
        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            if (eSortType.SORT_NONE == pair.Key)
            {
                sortList.Add(pair.Value);
                continue;
            }
            if (pair.Key == eSortType.SORT_BASE_CONDITION_START)
            {
                sortList.Add(pair.Value);
                continue;
            }
            if (pair.Key == eSortType.SORT_TEAM)
            {
                sortList.Add(pair.Value);
                continue;
            }
            if (pair.Key == eSortType.SORT_POSITION)
            {
                sortList.Add(pair.Value);
                continue;
            }
            if (pair.Key == eSortType.SORT_CARD_GRADE)
            {
                sortList.Add(pair.Value);
                continue;
            }
        }

        return sortList;
    }

    /// <summary>
    /// Any other type maps to 0, the same as SORT_NONE. Indices 0..4 must match the positions
    /// GetSortStringListForVeteranFood produces.
    /// </summary>
    public int GetVeteranFoodSortTypeToOrderIndex(eSortType sortType)
    {
        int index = 0;
        if (eSortType.SORT_NONE == sortType)
            index = 0;
        else if (eSortType.SORT_BASE_CONDITION_START == sortType)
            index = 1;
        else if (eSortType.SORT_TEAM == sortType)
            index = 2;
        else if (eSortType.SORT_POSITION == sortType)
            index = 3;
        else if (eSortType.SORT_CARD_GRADE == sortType)
            index = 4;

        return index;
    }

    /// <summary>
    /// An index outside 0..4, such as 5 or -1, yields SORT_NONE.
    /// </summary>
    public eSortType GetVeteranFoodOrderIndexToSortType(int orderIndex)
    {
        eSortType sortType = eSortType.SORT_NONE;
        if (orderIndex == 0)
            sortType = eSortType.SORT_NONE;
        else if (orderIndex == 1)
            sortType = eSortType.SORT_BASE_CONDITION_START;
        else if (orderIndex == 2)
            sortType = eSortType.SORT_TEAM;
        else if (orderIndex == 3)
            sortType = eSortType.SORT_POSITION;
        else if (orderIndex == 4)
            sortType = eSortType.SORT_CARD_GRADE;

        return sortType;
    }

    /// <summary>
    /// List<eSortType> GetSortTypeList(CardType type, eSortType exceptType = (int)eSortType.SORT_COUNT)
    /// - 설명]
    /// 카드 타입에 따라 정렬 조건 키 값 반환
    /// exceptType 은 이미 선택된 정렬 옵션 제외용
    /// </summary>
    public List<eSortType> GetSortTypeList(CardType type, eSortType exceptType = eSortType.SORT_COUNT)
    {
        List<eSortType> sortList = new List<eSortType>();
        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            if (eSortType.SORT_NONE == pair.Key)
            {
                sortList.Add(pair.Key);
                continue;
            }
            if (pair.Key == exceptType)
                continue;
            
            switch (type)
            {
                case CardType.BATTER:
                    if (false == IsCorrectSortTypeBase(pair.Key) &&
                        false == IsCorrectSortTypeBatter(pair.Key))
                        continue;
                    break;

                case CardType.PITCHER:
                    if (false == IsCorrectSortTypeBase(pair.Key) &&
                        false == IsCorrectSortTypePitcher(pair.Key))
                        continue;
                    break;

                case CardType.STAFF:
                    if (false == IsCorrectSortTypeBase(pair.Key))
                        continue;
                    break;
            }

            sortList.Add(pair.Key);
        }

        return sortList;
    }

    public List<eSortType> GetSortTypeListForVeteranFood()
    {
        List<eSortType> sortList = new List<eSortType>();
        foreach (KeyValuePair<eSortType, string> pair in _sortStringMap)
        {
            if (eSortType.SORT_NONE == pair.Key)
            {
                sortList.Add(pair.Key);
                continue;
            }
            if (pair.Key == eSortType.SORT_BASE_CONDITION_START)
            {
                sortList.Add(pair.Key);
                continue;
            }
            if (pair.Key == eSortType.SORT_TEAM)
            {
                sortList.Add(pair.Key);
                continue;
            }
            if (pair.Key == eSortType.SORT_POSITION)
            {
                sortList.Add(pair.Key);
                continue;
            }
            if (pair.Key == eSortType.SORT_CARD_GRADE)
            {
                sortList.Add(pair.Key);
                continue;
            }
        }

        return sortList;
    }

    /// <summary>
    /// bool IsCorrectSortTypeBase(eSortType type)
    /// - 설명]
    ///  투수, 타자 공통 정렬 조건 판단
    /// </summary>
    bool IsCorrectSortTypeBase(eSortType type)
    {
        // The range is 38..42 inclusive. SORT_PRICE (42) passes even though it has no map entry.
        if (eSortType.SORT_BASE_CONDITION_START <= type && type <= eSortType.SORT_BASE_CONDITION_END)
            return true;

        return false;
    }

    /// <summary>
    /// bool IsCorrectSortTypeBatter(eSortType type)
    /// - 설명]
    ///  타자 정렬 조건 판단
    /// </summary>
    bool IsCorrectSortTypeBatter(eSortType type)
    {
        // The range is 33..37 inclusive.
        if (eSortType.SORT_BATTER_CONDITION_START <= type && type <= eSortType.SORT_BATTER_CONDITION_END)
            return true;

        return false;
    }

    /// <summary>
    /// bool IsCorrectSortTypePitcher(eSortType type)
    /// - 설명]
    ///  투수 정렬 조건 판단
    /// </summary>
    bool IsCorrectSortTypePitcher(eSortType type)
    {
        // The range is 1..32, covering common stuff, special stuff, stamina and control.
        if (eSortType.SORT_PITCHER_CONDITION_START <= type && type <= eSortType.SORT_PITCHER_CONDITION_END)
            return true;

        return false;
    }

    /// <summary>
    /// void SortBatter(eStorage storage, eSortType sortType, bool isDescending)
    /// - 설명]
    /// 해당 저장소의 타자 카드를 정렬
    /// isDescending : true(내림차순), false(오름차순)
    /// </summary>
    public void SortBatter(eStorage storage, eSortType sortType, bool isDescending)
    {
        // DECK is a no-op in all three storage sorts.
        switch (storage)
        {
            case eStorage.DECK:
                break;

            case eStorage.RESERVE:
                StableSort(UnitySingleton<CardManager>.Instance.GetReserveBatterCardList(), CompareCard, sortType, isDescending);
                break;

            case eStorage.INVEN:
                StableSort(UnitySingleton<CardManager>.Instance.GetInvenBatterCardList(), CompareCard, sortType, isDescending);
                break;
        }
    }

    /// <summary>
    /// void SortPitcher(eStorage storage, eSortType sortType, bool isDescending)
    /// - 설명]
    /// 해당 저장소의 투수 카드를 정렬
    /// isDescending : true(내림차순), false(오름차순)
    /// </summary>
    public void SortPitcher(eStorage storage, eSortType sortType, bool isDescending)
    {
        switch (storage)
        {
            case eStorage.DECK:
                break;

            case eStorage.RESERVE:
                StableSort(UnitySingleton<CardManager>.Instance.GetReservePitcherCardList(), CompareCard, sortType, isDescending);
                break;

            case eStorage.INVEN:
                StableSort(UnitySingleton<CardManager>.Instance.GetInvenPitcherCardList(), CompareCard, sortType, isDescending);
                break;
        }
    }

    /// <summary>
    /// void SortStaff(eStorage storage, eSortType sortType, bool isDescending)
    /// - 설명]
    /// 해당 저장소의 야수 카드를 정렬
    /// isDescending : true(내림차순), false(오름차순)
    /// </summary>
    public void SortStaff(eStorage storage, eSortType sortType, bool isDescending)
    {
        switch (storage)
        {
            case eStorage.DECK:
                break;

            case eStorage.RESERVE:
                StableSort(UnitySingleton<CardManager>.Instance.GetReserveStaffCardList(), CompareCard, sortType, isDescending);
                break;

            case eStorage.INVEN:
                StableSort(UnitySingleton<CardManager>.Instance.GetInvenStaffCardList(), CompareCard, sortType, isDescending);
                break;
        }
    }

    /// <summary>
    /// This uses List.Sort only, so cards with equal keys may change relative order between calls.
    /// </summary>
    public void UnstableSort<T>(List<T> cardList, System.Comparison<T> func, eSortType sortType, bool isDescending)
    {
        _sortType = sortType;
        _isDescending = isDescending;
        cardList.Sort(func);
    }

    /// <summary>
    /// void StableSort<T>(List<T> cardList, System.Comparison<T> func, eSortType sortType, bool isDescending)
    /// - 설명]
    /// 리스트에 카드 정렬. 안정핏하게(내가 원하는 대로)
    /// isDescending : true(내림차순), false(오름차순)
    /// </summary>
    public void StableSort<T>(List<T> cardList, System.Comparison<T> func, eSortType sortType, bool isDescending)
    {
        // These must be set before any comparison. The comparers read these fields instead of
        // taking parameters, so a sort started from inside a comparer would change the outer
        // sort's key.
        _sortType = sortType;
        _isDescending = isDescending;

        // The bubble pass runs first, then List.Sort with the same comparer.
        StableSort(cardList, func);
        cardList.Sort(func);
    }

    /// <summary>
    /// void StableSort<T>(List<T> cardList, System.Comparison<T> func)
    /// - 설명]
    /// 안전하(?) 게 정렬을 위한 버블 정렬
    /// List.Sort()의 Quick Sort 알고리즘은 동일한 값을 비교해 인덱스를 조정하지 않는다고 한다…
    /// 이로 인해 자기가 원하는 순서대로 카드가 뒤죽박죽으로 출력되는 게 싫어져서,
    /// List.Sort(func)를 실행하기 전에 Bubble Sort로 한 번 걸러주도록 했다.
    /// </summary>
    void StableSort<T>(List<T> cardList, System.Comparison<T> func)
    {
        // The bubble pass makes n passes over n-1 adjacent pairs; 100 cards cost 100 × 99 = 9,900
        // comparisons. Swapping only when val > 0 keeps equal cards in their current order. Empty
        // or single-element lists make no comparisons.
        for (int i = 0; i < cardList.Count; ++i)
        {
            for (int j = 0; j < cardList.Count - 1; ++j)
            {
                int val = func(cardList[j], cardList[j + 1]);
                if (val > 0)
                {
                    T temp = cardList[j + 1];
                    cardList[j + 1] = cardList[j];
                    cardList[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// int CompareItem()
    /// - 설명]
    /// 아이템 정렬
    /// </summary>
    int CompareItem(Card x, Card y)
    {
        ItemCard itemX = x as ItemCard;
        ItemCard itemY = y as ItemCard;

        // Non-item cards and cards without info sort after valid ones. The null checks come before
        // the direction swap, so this holds in either direction.
        if (null == itemX || null == itemX.itemCardInfo)
            return 1;
        if (null == itemY || null == itemY.itemCardInfo)
            return -1;

        return CompareItem(itemX.itemCardInfo, itemY.itemCardInfo);
    }

    int CompareItem(ItemCardBase x, ItemCardBase y)
    {
        if (null == x)
            return 1;
        if (null == y)
            return -1;

        ItemCardBase temp1 = x;
        ItemCardBase temp2 = y;

        if (_isDescending == true)
        {
            temp1 = y;
            temp2 = x;
        }

        // When _isDescending is set the operands are swapped, so both name and index order invert.
        if (temp1.displayName == temp2.displayName)
            return temp1.index.CompareTo(temp2.index);
        else
            return temp1.displayName.CompareTo(temp2.displayName);
    }

    int CompareItemCategory(Card x, Card y)
    {
        ItemCard itemX = x as ItemCard;
        ItemCard itemY = y as ItemCard;

        if (null == itemX || null == itemX.itemCardInfo)
            return 1;
        if (null == itemY || null == itemY.itemCardInfo)
            return -1;

        return CompareItemCategory(itemX.itemCardInfo, itemY.itemCardInfo);
    }

    int CompareItemCategory(ItemCardBase x, ItemCardBase y)
    {
        if (null == x)
            return 1;
        if (null == y)
            return -1;

        ItemCardBase temp1 = x;
        ItemCardBase temp2 = y;

        if (_isDescending == true)
        {
            temp1 = y;
            temp2 = x;
        }

        MaGuClientEnums.eCardCategory category1 = (MaGuClientEnums.eCardCategory)temp1.GetCardCategory();
        MaGuClientEnums.eCardCategory category2 = (MaGuClientEnums.eCardCategory)temp2.GetCardCategory();

        // The operands are already swapped when descending, so this reversed comparison gives
        // names ascending within a category while categories run descending. When ascending, names
        // run descending.
        if (category1 == category2)
            return temp2.displayName.CompareTo(temp1.displayName);
        else
            return category1.CompareTo(category2);
    }

    /// <summary>
    /// int CompareCard(Card x, Card y)
    /// - 설명]
    /// 카드 정렬
    /// </summary>
    int CompareCard(Card x, Card y)
    {
        // Null cards sort last. If the table lookup returns null, ComparePlayer's null checks also
        // put that card last.
        if (null == x)
            return 1;
        if (null == y)
            return -1;
        PlayerCardInfo x1 = UnitySingleton<TableManager>.Instance.GetCardInfo((int)x.index, x.uniqueId);
        PlayerCardInfo y1 = UnitySingleton<TableManager>.Instance.GetCardInfo((int)y.index, y.uniqueId);
        return ComparePlayer(x1, y1);
    }

    /// <summary>
    /// int ComparePlayer(PlayerCardInfo x, PlayerCardInfo y)
    /// - 설명]
    /// 실제 카드 정렬 로직
    /// _isDescending 에 따라 오름차순, 내림차순 결정
    /// </summary>
    public int ComparePlayer(PlayerCardInfo x, PlayerCardInfo y)
    {
        if (null == x)
            return 1;
        if (null == y)
            return -1;

        int tempX = 0;
        int tempY = 0;

        // The cases keyed on START names stand for year (38) and power (33). SORT_PRICE and
        // SORT_NONE leave both values at 0, so every pair compares equal.
        switch (_sortType)
        {
            case eSortType.SORT_BASE_CONDITION_START:
                tempX = x.basic.year;
                tempY = y.basic.year;
                break;

            case eSortType.SORT_TEAM:
                tempX = x.basic.teamIndex;
                tempY = y.basic.teamIndex;
                break;

            case eSortType.SORT_POSITION:
                tempX = x.basic.position;
                tempY = y.basic.position;
                break;

            case eSortType.SORT_CARD_GRADE:
                // lv is compared through its sort score, not as the raw value.
                tempX = TableManager.GetCardGradeScoreForSort((MaGuPacketLib.Enum.eCardGrade)x.basic.lv);
                tempY = TableManager.GetCardGradeScoreForSort((MaGuPacketLib.Enum.eCardGrade)y.basic.lv);
                break;

            case eSortType.SORT_BATTER_CONDITION_START://타자 컨디션 조건
                tempX = x.batter.power;
                tempY = y.batter.power;
                break;
            case eSortType.SORT_CONTACT:
                tempX = x.batter.contact;
                tempY = y.batter.contact;
                break;
            case eSortType.SORT_SPEED:
                tempX = x.batter.speed;
                tempY = y.batter.speed;
                break;
            case eSortType.SORT_THROW:
                tempX = x.batter.thro;
                tempY = y.batter.thro;
                break;
            case eSortType.SORT_DEFENSE:
                tempX = x.batter.defense;
                tempY = y.batter.defense;
                break;

            case eSortType.SORT_STAMINA:
                tempX = x.pitcher.stamina;
                tempY = y.pitcher.stamina;
                break;
            case eSortType.SORT_CONTROL:
                tempX = x.pitcher.cont;
                tempY = y.pitcher.cont;
                break;

            case eSortType.SORT_PITCHER_SPECIAL_STUFF:
                tempX = x.pitcher.GetSpecialStuffStat(); // 특수구 카드 구분
                tempY = y.pitcher.GetSpecialStuffStat();
                break;
            default:
                if (eSortType.SORT_PITCHER_COMMON_STUFF_START <= _sortType && _sortType <= eSortType.SORT_PITCHER_COMMON_STUFF_END) // 보통 스테파
                {
                    // The enum value itself is the stuff index, as registered in LoadSortMap.
                    tempX = x.pitcher.GetStuffStat((int)_sortType);
                    tempY = y.pitcher.GetStuffStat((int)_sortType);
                }
                
                break;
        }

        // Descending swaps the operands. The null returns above are unaffected, so missing data
        // stays at the end.
        if (false == _isDescending)
            return tempX.CompareTo(tempY);
        else
            return tempY.CompareTo(tempX);

    }
    #endregion
}
