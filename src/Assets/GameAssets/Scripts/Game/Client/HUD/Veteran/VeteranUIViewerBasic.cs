/*
 * Fills the basic veteran panel: it picks one of three child panels from the card state, enables
 * that panel's buttons, writes up to four benefit rows and draws the point gauge.
 * VeteranUIController calls UpdateBasicPanel every time it switches to the basic panel.
 */
using UnityEngine;

public class VeteranUIViewerBasic : UnityBehaviour {
    /// <summary>
    /// Values index childPanel_, so the enum order must match the array order.
    /// </summary>
    public enum ePanelType
    {
        TRANSFER,
        POSSIBLE,
        COMPLETE,
    }

    public GameObject[] childPanel_;

    //베네핏 내용
    public UILabel[] infoSubject_;
    public UILabel[] infoValue_;
    public GameObject infoPotenOnObj_;
    public UISprite infoWeatherSpr_;

    //배틀포인트 & 게이지
    public UISlider pointGauge_;
    public UILabel pointLbl_;

    //이적 설명글
    public UILabel transferDescription_;

    //버튼 세트
    public UIButton itemUseBtn_;
    public UIButton transferBtn_;
    public UIButton growthBtn_;

    //라벨의 글자 색상(verdana 폰트에서 푸른색이 나오므로)
    private readonly Color32 btnLabelColor32 = new Color32(0x4e, 0x28, 0x0e, 0xff);

    /// <summary>
    /// Complete shows COMPLETE, and a possible reserve card shows TRANSFER. Otherwise full points
    /// (e.g. 1000 of 1000) show POSSIBLE and fewer show TRANSFER. A card neither complete nor
    /// possible keeps the last child panel, while benefits and gauge are always updated.
    /// </summary>
    public void UpdateBasicPanel(VeteranBasicPanelInfo basicInfo, VeteranBenefitInfo benefitInfo)
    {
        if (basicInfo.isVeteranComplete)
        {
            SwitchBasicPanel(ePanelType.COMPLETE);
        }
        else if(basicInfo.isVeteranPossible)
        {
            if (basicInfo.isReserveCard)
            {
                SwitchBasicPanel(ePanelType.TRANSFER);
                UpdateTransferPanel(basicInfo.isShowFoodPanelBtnEnable, basicInfo.isItemUseBtnEnable, basicInfo.transferMessage);
            }
            else
            {
                if (basicInfo.curPoint >= basicInfo.maxPoint)
                {
                    SwitchBasicPanel(ePanelType.POSSIBLE);
                    UpdatePossiblePanel(basicInfo.isVeteranGrowthBtnEnable);
                }
                else
                {
                    SwitchBasicPanel(ePanelType.TRANSFER);
                    UpdateTransferPanel(basicInfo.isShowFoodPanelBtnEnable, basicInfo.isItemUseBtnEnable, basicInfo.transferMessage);
                }
            }
        }

        UpdataBenefitInfo(benefitInfo);
        UpdateVeteranPointGauge(basicInfo.curPoint, basicInfo.maxPoint);
    }

    void SwitchBasicPanel(ePanelType pType)
    {
        int idx = (int)pType;
        for (int i = 0; i < childPanel_.Length; i++)
        {
            // Exactly one child is active afterwards, the one whose index equals the enum value.
            childPanel_[i].SetActive((i==idx));
        }
    }
    void UpdateTransferPanel(bool isTransferEnable, bool isItemEnable, string message)
    {
        // The same label colour is passed for both buttons, whether enabled or disabled.
        NGUIUtil.SetUIButtonEnable(itemUseBtn_.transform, isItemEnable, btnLabelColor32);
        NGUIUtil.SetUIButtonEnable(transferBtn_.transform, isTransferEnable, btnLabelColor32);
        transferDescription_.text = message;
        transferDescription_.MakePixelPerfect();
    }
    void UpdatePossiblePanel(bool isGrowthPossible)
    {
        NGUIUtil.SetUIButtonEnable(growthBtn_.transform, isGrowthPossible, btnLabelColor32);
    }

    /// <summary>
    /// Cleared first so the optional rows 0 (elite) and 2 (weather) stay empty when absent. Rows 1
    /// and 3 are always filled, so the arrays need at least four entries.
    /// </summary>
    void UpdataBenefitInfo(VeteranBenefitInfo benefitInfo)
    {
        SetEmptyBenefitSlot();

        //최초 배치가 엘리트 인경우
        if(benefitInfo.isElite)
        {
            infoSubject_[0].text = benefitInfo.subjects[0];
            infoValue_[0].text = benefitInfo.strValue[0];
        }

        //두번째 배치는 항상 사거리 정보를 기록한다.
        infoSubject_[1].text = benefitInfo.subjects[1];
        infoValue_[1].text = benefitInfo.strValue[1];

        //날씨 정보가 있는 경우
        if (benefitInfo.isWeather)
        {
            infoWeatherSpr_.gameObject.SetActive(true);
            infoWeatherSpr_.spriteName = benefitInfo.weatherSprName;

            infoSubject_[2].text = benefitInfo.subjects[2];
            infoValue_[2].text = benefitInfo.strValue[2];
        }

        //마지막 배치부는 항상 특성
        infoSubject_[3].text = benefitInfo.subjects[3];
        infoValue_[3].text = benefitInfo.strValue[3];
        infoPotenOnObj_.SetActive(benefitInfo.isVeteran);

        infoWeatherSpr_.MakePixelPerfect();
    }

    void UpdateVeteranPointGauge(uint curPoint, uint maxPoint)
    {
        // E.g. 300 and 1000 give a gauge value of 0.3 and the label "300 / 1000".
        pointGauge_.value = (float)curPoint / (float)maxPoint;
        pointLbl_.text = string.Format("{0} / {1}", curPoint, maxPoint);
        pointLbl_.MakePixelPerfect();
    }

    /// <summary>
    /// Also reactivates every label and hides the weather sprite and the veteran object until
    /// UpdataBenefitInfo turns them on again.
    /// </summary>
    void SetEmptyBenefitSlot()
    {
        for (int i = 0; i < infoSubject_.Length; i++)
        {
            infoSubject_[i].text = string.Empty;
            infoSubject_[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < infoValue_.Length; i++)
        {
            infoValue_[i].text = string.Empty;
            infoValue_[i].gameObject.SetActive(true);
        }
        infoWeatherSpr_.gameObject.SetActive(false);
        infoPotenOnObj_.SetActive(false);
    }
}
