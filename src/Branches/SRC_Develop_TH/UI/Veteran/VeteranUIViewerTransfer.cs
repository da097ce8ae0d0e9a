/*
 * Shows the transfer panel, with up to eight card slots, a confirm button, a hint object and two
 * point gauges, all redrawn from one info struct on each UpdateTransferPanel call. The slot and
 * card objects are built on the first update and then reused, only being shown or hidden.
 * IsCardSlotActive and ClearUITransferCardSlot therefore need an update to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class VeteranUIViewerTransfer : UnityBehaviour
{
	public Transform cardSlotParent_;

	public Transform cardSlotBase_;

	public UISlider curPointGauge_;

	public UISlider addPointGauge_;

	public UILabel pointLbl_;

	public UILabel addPointLbl_;

	public UIButton confirmBtn_;

	public GameObject tabPlease_;

	private CardObjectBase[] _selectCard;

	private bool _isInit;

	private readonly Color32 btnLabelColor32 = new Color32(78, 40, 14, 255);

	public void UpdateTransferPanel(VeteranTransferPanelInfo info)
	{
		// _isInit stays true after the first build, so the slots are cloned only once per
		// component.
		if (!_isInit)
		{
			CreateSelectCardSlot();
		}
		UpdateCardSlots(info.sourceCardSlotIndexList);
		UpdateConfirmBtnEnable(info.isTransferBtnEnable);
		// The hint object is shown exactly when the confirm button is disabled.
		UpdateTabPleaseEnable(!info.isTransferBtnEnable);
		UpdatePointGaugeValue(info.curPoint, info.maxPoint, info.resultPoint);
		UpdateAddPoint(info.addPoint);
	}

	public bool IsCardSlotActive(int orderIndex)
	{
		return _selectCard[orderIndex].gameObject.activeSelf;
	}

	public void ClearUITransferCardSlot()
	{
		for (int i = 0; i < _selectCard.Length; i++)
		{
			_selectCard[i].gameObject.SetActive(false);
		}
	}

	private void UpdatePointGaugeValue(uint curPoint, uint maxPoint, uint resultPoint)
	{
		// Both gauges share one maximum: cur 30, result 45 and max 60 fill 0.5 and 0.75, and the
		// label reads "30 / 60".
		curPointGauge_.value = (float)curPoint / (float)maxPoint;
		addPointGauge_.value = (float)resultPoint / (float)maxPoint;
		pointLbl_.text = $"{curPoint} / {maxPoint}";
		pointLbl_.MakePixelPerfect();
	}

	private void UpdateAddPoint(float point)
	{
		// "n0" gives grouped digits with no decimals, e.g. 12345 shows as "12,345" under an
		// English culture.
		addPointLbl_.text = point.ToString("n0");
		addPointLbl_.MakePixelPerfect();
	}

	private void UpdateCardSlots(List<int> cardSlotIndexList)
	{
		for (int i = 0; i < _selectCard.Length; i++)
		{
			// Slot i shows the i-th list entry: with 3 entries slots 0-2 show and 3-7 hide, and
			// entries past the eighth are not shown.
			if (i < cardSlotIndexList.Count)
			{
				_selectCard[i].gameObject.SetActive(true);
				_selectCard[i].SlotIndex = cardSlotIndexList[i];
			}
			else
			{
				_selectCard[i].gameObject.SetActive(false);
			}
		}
	}

	private void UpdateConfirmBtnEnable(bool isEnable)
	{
		NGUIUtil.SetUIButtonEnable(confirmBtn_.transform, isEnable, btnLabelColor32);
	}

	private void UpdateTabPleaseEnable(bool isEnable)
	{
		tabPlease_.SetActive(isEnable);
	}

	private void CreateSelectCardSlot()
	{
		float startX = -230f;
		float startY = -43f;
		float gapX = 153f;
		float gapY = 204f;
		int columnCount = 4;
		Vector3 cardOffset = new Vector3(26f, -5f, 0f);
		Vector3 cardScale = new Vector3(1.33f, 1.33f, 0f);
		_selectCard = new CardObjectBase[8];
		Transform[] slots = new Transform[8];
		GameObject cardPrefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");
		GameObject cardObj = null;
		for (int i = 0; i < 8; i++)
		{
			slots[i] = Object.Instantiate(cardSlotBase_) as Transform;
			slots[i].transform.parent = cardSlotParent_;
			// Four columns run left to right, then rows go downward: i = 5 is column 1, row 1, at
			// (-77, -247).
			slots[i].transform.localPosition = new Vector3(startX + (float)(i % columnCount) * gapX, startY - (float)(i / columnCount) * gapY, 0f);
			slots[i].transform.localRotation = Quaternion.identity;
			slots[i].transform.localScale = Vector3.one;
			slots[i].name = i.ToString();
			slots[i].gameObject.SetActive(value: true);
			cardObj = (Object.Instantiate(cardPrefab) as GameObject);
			cardObj.transform.parent = cardSlotParent_;
			cardObj.transform.localPosition = slots[i].transform.localPosition + cardOffset;
			cardObj.transform.localRotation = Quaternion.identity;
			cardObj.transform.localScale = cardScale;
			_selectCard[i] = cardObj.GetComponent<CardObjectBase>();
			_selectCard[i].CardIndex = 100001 + i;
		}
		// The template slot is hidden once the clones exist, leaving only the eight copies
		// visible.
		cardSlotBase_.gameObject.SetActive(value: false);
		_isInit = true;
	}
}
