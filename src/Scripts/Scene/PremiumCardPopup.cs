/*
 * SetCardPackData must be called to fill the popup. It stores the delegate and its data, builds
 * the card object under cardObjectPos_ on the first call only, and shows the chosen slot and the
 * number of cards in slotList. It then points OK at OnClick_OK.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 프리미엄(빅5) 카드팩 결과 팝업: 가장 좋은 카드를 크게 보여 주고, 확인하면 받은 카드 목록 delegate 를 부른다 (ShopScene)
/// </summary>
public class PremiumCardPopup : UnityBehaviour, IPopupWindow
{
    public GameObject cardObjectPos_;
    public UILabel message_;
    public UIButton okBtn_;

    private CardObjectBase _cardObjectBase;
    private MessagePopup.PopupDelegate _popupDel;
    private object _data;

    public void OnOpenedPopup(GameObject popup)
    {
    }

    public bool OnClosedPopup()
    {
        return true;
    }

    public void SetCardPackData(int bigCardSlotIndex, List<int> slotList, MessagePopup.PopupDelegate popupDel, object data)
    {
        _popupDel = popupDel;
        _data = data;

        if (_cardObjectBase == null)
        {
            GameObject cardObject = NGUITools.AddChild(cardObjectPos_, ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase"));
            cardObject.SetActive(true);
            _cardObjectBase = cardObject.GetComponent<CardObjectBase>();
        }

        _cardObjectBase.SlotIndex = bigCardSlotIndex;
        message_.text = string.Format(StringManager.Instance.Get("POPUP_CARDPACK_SET", "Default"), slotList.Count);

        // Set replaces the OK handler, so refilling the popup does not stack clicks.
        EventDelegate.Set(okBtn_.onClick, new EventDelegate(this, "OnClick_OK"));
    }

    private void OnClick_OK()
    {
        AudioManager.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01");

        // The popup closes before the delegate runs, and the delegate receives the data given to
        // SetCardPackData.
        PopupControl.Instance.Close(this);

        if (_popupDel != null)
        {
            _popupDel(_data);
        }
    }
}
