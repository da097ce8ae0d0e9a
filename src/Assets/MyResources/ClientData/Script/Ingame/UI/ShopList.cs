/*
 * Builds the shop slot list for one category and forwards slot clicks to a delegate. SetShopList
 * destroys the old slots, reads the player-staff/player table rows, and creates one slot per row,
 * named by that row's shop index. CheckSelectSlot and OnClick_Slot both use that name to map a
 * slot back to its shop index. Clicks are forwarded only after SetDelegate_CategoryChange has set
 * a delegate.
 */
using UnityEngine;
using MaGuClientEnums;
using System.Collections.Generic;

// 상점 상품 목록: 선택한 카테고리의 ShopListTable 상품을 슬롯으로 보여 주고, 슬롯 선택을 ShopRoot 에 알린다
public class ShopList : UnityBehaviour
{
    public UIGrid grid_;

    private string _categoryKey = string.Empty;
    public string CategoryKey { get { return _categoryKey; } }

    private UIEventListener.FloatDelegate _delShopItemClick;
    private IClearUI _iClearUI;
    private List<GameObject> _slotList = new List<GameObject>();

    public void SetDelegate_CategoryChange(UIEventListener.FloatDelegate pDelegate)
    {
        _delShopItemClick = pDelegate;
    }

    public void SetInterface_IClearUI(IClearUI pClearUI)
    {
        _iClearUI = pClearUI;
    }

    /// <summary>
    /// 카테고리의 상품 목록. 상품 목록이 없는 카테고리면 false.
    /// </summary>
    public bool SetShopList(string categoryKey)
    {
        // Only this key has a list. Any other key returns false and leaves both CategoryKey and
        // the current slots unchanged.
        if (!categoryKey.Equals("PlayerStaff_Player"))
        {
            return false;
        }

        _categoryKey = categoryKey;

        for (int i = 0; i < _slotList.Count; i++)
        {
            NGUITools.Destroy(_slotList[i]);
        }
        // Clearing the list after Destroy keeps CheckSelectSlot from reaching slots that were
        // destroyed.
        _slotList.Clear();

        List<ShopListInfo> shopList = TableManager.Instance.GetShopListInfoListAtCategory(eShopCategory.PLAYER_STAFF, eShopSubCategory.PLAYER);
        // Sorting by ascending index sets the grid order. For example, rows 3, 1, 2 become slots
        // 1, 2, 3.
        shopList.Sort((a, b) => a.index.CompareTo(b.index));

        GameObject slotPrefab = ResourceLoader.Load<GameObject>("Prefab/Shop/ShopListSlot");

        for (int i = 0; i < shopList.Count; i++)
        {
            GameObject slot = NGUITools.AddChild(grid_.gameObject, slotPrefab);
            // The slot name is the shop index as text, which OnClick_Slot parses back into a
            // number.
            slot.name = shopList[i].index.ToString();
            slot.transform.Find("Name").GetComponent<UILabel>().text = shopList[i].name;
            slot.GetComponentInChildren<ShopItemPrice>().SetShopPrice(shopList[i]);
            slot.transform.Find("Select").gameObject.SetActive(false);
            UIEventListener.Get(slot).onClick = OnClick_Slot;
            _slotList.Add(slot);
        }

        grid_.Reposition();

        return true;
    }

    /// <summary>
    /// 선택한 상품 슬롯 표시 (0 이면 선택 없음).
    /// </summary>
    public void CheckSelectSlot(int shopIndex)
    {
        for (int i = 0; i < _slotList.Count; i++)
        {
            // Passing 0 hides every select mark unless some row has index 0.
            _slotList[i].transform.Find("Select").gameObject.SetActive(_slotList[i].name == shopIndex.ToString());
        }
    }

    private void OnClick_Slot(GameObject go)
    {
        AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        if (_delShopItemClick != null)
        {
            _delShopItemClick(go, int.Parse(go.name));
        }
    }
}
