/*
 * Shows a scrollable list of item cards for a team-info screen, filtered by the category indices
 * held in TeamInfoManager. Start picks a category, sorts items, hands the list view this
 * component's count, update and button-setup callbacks, and creates one common menu object.
 * RefreshScrollView rebuilds _extractCard through ExtractCategoryItem and then resets the list,
 * which reads its rows from that list. Tapping a row opens an item detail popup, and dragging the
 * list or opening a popup first closes any open menus.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TeamInfoItemRoot : UnityBehaviour
{
    public UIListView listView;

    private GameObject _teamInfoCommonMenuObj;
    private TeamInfoCommonMenuR _teamInfoCommonMenu;
    private ItemInfoPopup _itemInfoPopup;

    /// <summary>
    /// Rows of the list view: row i shows _extractCard[i]. Only ExtractCategoryItem fills it, so
    /// the list is empty until RefreshScrollView runs.
    /// </summary>
    private List<Card> _extractCard = new List<Card>();

    public void Start()
    {
        UnitySingleton<TeamInfoManager>.Instance.InitSelectCategryIndex(1);

        Singleton<CardSortUtil>.Instance.SortItem();

        listView.scrollGapY = 0.0f;
        listView.OnUpdateItem = OnUpdateItem;
        listView.OnGetItemCount = OnGetItemCount;
        listView.OnMakeBtnObj = OnMakeBtnObj;
        listView.Init();
        // Starting a drag closes the sub menu and the global sub menu so they do not stay open
        // over a moving list.
        listView.ScrollView.onDragStarted = CloseMenus;
        listView.ScrollView.scrollWheelFactor = 0.7f;

        CreateTeamInfoCommonMenu();
    }

    public void OnMakeBtnObj(GameObject callObj, Vector3 colSize, Vector3 center)
    {
        UIButtonScale uibs = callObj.GetComponent<UIButtonScale>();
        if (uibs == null)
        {
            callObj.AddComponent<UIButtonScale>();
        }

        UIButton uib = callObj.GetComponent<UIButton>();
        if (uib == null)
        {
            uib = callObj.AddComponent<UIButton>();
        }

        // The delegate is bound by method name, and its first parameter is set to the row object
        // so ShowDetailItemInfoPopup gets the tapped row.
        EventDelegate ed = new EventDelegate(this, "ShowDetailItemInfoPopup");
        ed.parameters[0].obj = callObj;

        uib.onClick.Add(ed);

        UIDragScrollView uidsv = callObj.GetComponent<UIDragScrollView>();
        if (uidsv == null)
        {
            callObj.AddComponent<UIDragScrollView>();
        }

        BoxCollider bc = callObj.GetComponent<BoxCollider>();
        if (bc == null)
        {
            bc = callObj.AddComponent<BoxCollider>();
        }
        // The collider gets the given size, and its center is the negated center argument.
        bc.size = colSize;
        bc.center = -center;
    }

    public void OnUpdateItem(int index, GameObject go)
    {
        // Indices outside the list leave the row object as it is.
        if (0 > index || _extractCard.Count <= index)
        {
            return;
        }

        CardObjectBase objInfo = go.GetComponent<CardObjectBase>();
        objInfo.SlotIndex = _extractCard[index].slotIdx;
    }

    public int OnGetItemCount()
    {
        return _extractCard.Count;
    }

    public void RefreshScrollView()
    {
        RefreshBaseData();

        listView.Reset();
    }

    public void ShowDetailItemInfoPopup(GameObject obj)
    {
        CardObjectBase objInfo = obj.GetComponent<CardObjectBase>();
        if (null == objInfo)
        {
            return;
        }

        CloseMenus();

        int slotIndex = int.Parse(obj.name);

        _itemInfoPopup = UnitySingleton<PopupControl>.Instance.Open<ItemInfoPopup>("ItemInfoPopup") as ItemInfoPopup;
        // The popup is keyed by the SlotIndex that OnUpdateItem wrote onto the row.
        _itemInfoPopup.SetItemInfoPopup(objInfo.SlotIndex);
    }

    public void CloseMenus()
    {
        CloseTopCommonSubMenu();

        UnitySingleton<CommonMainUI>.Instance.HideGlobalMenuSub();
    }

    public void CloseTopCommonSubMenu()
    {
        // Nothing to close if no sub menu is active or the menu object was never created.
        if (!UnitySingleton<TeamInfoManager>.Instance.IsSubMenuActive || null == _teamInfoCommonMenu)
        {
            return;
        }

        _teamInfoCommonMenu.CloseSubMenu();
    }

    private void RefreshBaseData()
    {
        ExtractCategoryItem();
    }

    private void ExtractCategoryItem()
    {
        // Only runs when the top category is 1; otherwise _extractCard keeps its earlier contents.
        if (1 != UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[0])
        {
            return;
        }

        _extractCard.Clear();

        // Subcategory 0 shows everything: equipped items first, then every reserve item.
        if (UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] == 0)
        {
            AddEquipItem(ref _extractCard);
            _extractCard.AddRange(UnitySingleton<CardManager>.Instance.GetReserveItemCardList());
            return;
        }

        // Maps the subcategory to an item category by adding one and swapping 3 and 4. For
        // example, 1 gives 2, 2 gives 3 then 4, and 3 gives 4 then 3.
        int descIndex = UnitySingleton<TeamInfoManager>.Instance.selectCategryIndex[1] + 1;
        if(descIndex == 4)
        {
            descIndex = 3;
        }
        else if(descIndex == 3)
        {
            descIndex = 4;
        }

        // Category 2 also lists equipped items ahead of the matching reserve items.
        if(2 == descIndex)
        {
            AddEquipItem(ref _extractCard);
        }

        // Keeps reserve cards whose itemCategory equals descIndex and skips null cards and cards
        // without info.
        for (int i = 0; i < UnitySingleton<CardManager>.Instance.GetReserveItemCardList().Count; ++i)
        {
            ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetReserveItemCardArrayIndex(i);
            if (null == itemCard)
                continue;

            ItemCardInfo cardInfo = itemCard.itemCardInfo as ItemCardInfo;
            if (null == itemCard.itemCardInfo)
                continue;

            if (cardInfo.itemCategory != descIndex)
                continue;

            _extractCard.Add(itemCard);
        }
    }

    /// <summary>
    /// Appends the cards in equip slots 95 to 112 in ascending slot order, in three runs of six
    /// slots, and skips empty slots.
    /// </summary>
    private void AddEquipItem(ref List<Card> cardList)
    {
        for (int i = 95; i <= 100; ++i)
        {
            ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex(i);
            if (null == itemCard)
                continue;

            cardList.Add(itemCard);
        }

        for (int i = 101; i <= 106; ++i)
        {
            ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex(i);
            if (null == itemCard)
                continue;

            cardList.Add(itemCard);
        }

        for (int i = 107; i <= 112; ++i)
        {
            ItemCard itemCard = UnitySingleton<CardManager>.Instance.GetItemCardFromSlotIndex(i);
            if (null == itemCard)
                continue;

            cardList.Add(itemCard);
        }
    }

    /// <summary>
    /// True for slots 95 to 112 inclusive, which are the same slots that AddEquipItem reads.
    /// </summary>
    private bool IsEquipItem(int slotIndex)
    {
        if ((95 <= slotIndex && 100 >= slotIndex)
        ||  (101 <= slotIndex && 106 >= slotIndex)
        ||  (107 <= slotIndex && 112 >= slotIndex))
        {
            return true;
        }

        return false;
    }

    private void CreateTeamInfoCommonMenu()
    {
        // The null check makes this a one-time creation. The menu is parented to this object's
        // parent and placed 480 units up with identity rotation and unit scale.
        if (null == _teamInfoCommonMenuObj)
        {
            _teamInfoCommonMenuObj = ResourceLoader.Load<GameObject>("Prefab/TeamInfo/TeamInfoCommonMenuR");
            _teamInfoCommonMenuObj = Instantiate(_teamInfoCommonMenuObj) as GameObject;
            _teamInfoCommonMenuObj.transform.parent = transform.parent;
            _teamInfoCommonMenuObj.transform.localPosition = new Vector3(0.0f, 480.0f, 0.0f);
            _teamInfoCommonMenuObj.transform.localRotation = Quaternion.identity;
            _teamInfoCommonMenuObj.transform.localScale = Vector3.one;
            _teamInfoCommonMenuObj.SetActive(true);

            _teamInfoCommonMenu = _teamInfoCommonMenuObj.GetComponent<TeamInfoCommonMenuR>();
        }
    }
}
