/*
 * Drives the potential panel of a player card: up to three potential slots, an experience gauge,
 * three use buttons and two item-count labels. InitPotentialUIViewer resets everything through
 * EmptyPotenSlot, which hides slots 0 to 2, zeroes the gauge and disables all three buttons. After
 * that, callers push state through the public Update methods in any order. Each method writes
 * straight to the NGUI widgets and keeps no state of its own. UpdatePotentialUseBtnEnable splits
 * into a helper for each of the first two buttons and handles the third inline.
 */
using UnityEngine;

//선수잠재능력 UI컨트롩러
public class PotentialUIViewer : UnityBehaviour
{
    ///////// Potential Row
    public GameObject[] potenBtn_;                          // 잠재능력 슬롯 버튼들
    public UISprite[]   potenBtnOn_;     					// 잠재능력 보유 상태
    public UILabel[]    potenNameLbl_;                      // 잠재능력 이름
	
    public UISlider     potenExpGaugeBar_;                  // 잠재능력 경험치 게이지
    public UILabel      potenExpValueLbl_;                  // 잠재능력 경험치 수치

    /// <summary>
    /// Index 0 is the blaster button, 1 the clear button and 2 the activation button, so this array
    /// needs at least three entries.
    /// </summary>
    public UIButton[]   potenUseBtn;                        // 잠재능력 버튼들
	public UISprite[]   potenUseBtnSpr_;                    // 잠재능력 버튼
    public UILabel[]    potenUseBtnName_;                   // 잠재능력 버튼 이름

    public UILabel      potenBlasterItemCountLbl_;          // 블라스터 아이템 갯수
    public UILabel      potenClearItemCountLbl_;            // 클리어 아이템 갯수

    /// <summary>
    /// Colour of an item-count label while its button is enabled. Disabling the button turns the
    /// label grey instead.
    /// </summary>
    private Color32   countColor32 = new Color32(223, 142, 0, 255);

    //--------------------------------------------------
    // Init Potential UIViewer
    //--------------------------------------------------
	public void InitPotentialUIViewer(PotentialUIController uiController)
    {
        // 슬롯 비우기
        EmptyPotenSlot();
    }
    

    //--------------------------------------------------
    // Release Potential UIViewer
    //--------------------------------------------------
    public void ReleasePotentialUIViewer()
    {
      
    }


    // 잠재성능 액션 버튼 오른쪽에 남은 수량 표시
    // 최대 수량 99개 초과시 별도 문구 표시
    //--------------------------------------------------
    // Update remain item count
    //--------------------------------------------------
    public void UpdateItemRemainCount(int blasterCount, int clearCount)
    {
        // Counts above 99 are replaced by localized text from the string table, so 100 shows that
        // text while 99 shows "99". Both counts use the same key.
        string blasterValStr = blasterCount > 99 ? UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_OWN", "Default") : blasterCount.ToString();
        string clearValStr   = clearCount > 99 ? UnitySingleton<StringManager>.Instance.Get("FUSION_AUTOFILL_WARINING_OWN", "Default") : clearCount.ToString();

        potenBlasterItemCountLbl_.text = blasterValStr;
        potenClearItemCountLbl_.text = clearValStr;

        // Resizes each label to fit its new text.
        potenBlasterItemCountLbl_.MakePixelPerfect();
        potenClearItemCountLbl_.MakePixelPerfect();
    }


    //--------------------------------------------------
    // Update potential slot
    //--------------------------------------------------
    public void UpdatePotentialSlot( int  potenIndex
                                   , string potenName
                                   , bool   isActive
                                   , bool isCoachPotential)
    {
        // 잠재능력이 없는 슬롯은 비활성화
        if (potenName.Equals(string.Empty))
        {
            // An empty name hides the slot and returns before the label or on-sprite are touched,
            // so those keep their earlier values while the slot is hidden.
            potenBtn_[potenIndex].gameObject.SetActive(false);
            return;
        }

        potenBtn_[potenIndex].gameObject.SetActive(true);

        potenNameLbl_[potenIndex].text = potenName;
        potenNameLbl_[potenIndex].MakePixelPerfect();

        // The sprite name is set only when the slot is active, so an inactive slot keeps whatever
        // art it last had.
        potenBtnOn_[potenIndex].gameObject.SetActive(isActive);

        if( isActive == true )
        {
            if( isCoachPotential == true )
            {
                potenBtnOn_[potenIndex].spriteName = "Team_detail_Normal_Info_Potential_Coach";
            }
            else
            {
                potenBtnOn_[potenIndex].spriteName = "Team_detail_Normal_Info_Potential_G";
            }
        }
        
    }

    //--------------------------------------------------
    // Update potential Gauge
    //--------------------------------------------------
    public void UpdatePotentialGauge(float curValue, float maxValue)
    {
        // Clamping first caps the ratio at 1. For example, cur 30 and max 120 give 0.25, and the
        // label reads "25". Cur 150 and max 120 clamp to 120, the ratio is 1, and the label shows
        // the raw max "120". A max of 0 or below gives a ratio of 0.
        curValue = Mathf.Min(curValue, maxValue);

        float value = maxValue > 0f ? curValue / maxValue : 0f;
        potenExpGaugeBar_.value = value;
        // The "n0" format rounds to a whole number and adds culture group separators.
        potenExpValueLbl_.text = (value >= 1f ? maxValue : (value * 100.0f)).ToString("n0");
        potenExpValueLbl_.MakePixelPerfect();
    }


    //--------------------------------------------------
    // Update potential use button
    //--------------------------------------------------
    public void UpdatePotentialUseBtnEnable(bool isBlaster, bool isClear, bool isActivation)
    {
        // Blaster Button
        UpdateBlasterBtnEnable(isBlaster);

        // Clear Button
        UpdateClearBtnEnable(isClear);

        // Activation Button
        NGUIUtil.SetUIButtonEnable(potenUseBtn[2].transform, isActivation);
    }
	
    //--------------------------------------------------
    // private Methods
    //--------------------------------------------------

    private void EmptyPotenSlot()
    {
        // The three slots are fixed here, so potenBtn_, potenBtnOn_ and potenNameLbl_ need at
        // least three entries.
        for (int i=0; i<3; ++i)
        {
            UpdatePotentialSlot(i, string.Empty, false, false);
        }

        UpdatePotentialGauge(0, 0);
        UpdatePotentialUseBtnEnable(false, false, false);
    }


    //--------------------------------------------------
    // 블라스터 버튼 On, Off
    //--------------------------------------------------
    private void UpdateBlasterBtnEnable(bool isEnable)
    {
        // isEnabled is what blocks clicks. The colour changes below only alter how the button
        // looks.
        potenUseBtn[0].isEnabled = isEnable;

        if (isEnable == true)
        {
            potenUseBtnSpr_[0].color           = Color.white;
            potenUseBtnName_[0].color          = Color.white;
            potenUseBtnSpr_[0].color           = Color.white;
            potenBlasterItemCountLbl_.color    = countColor32;
        }
        else
        {
            potenUseBtnSpr_[0].color           = Color.grey;
            potenUseBtnName_[0].color          = Color.grey;
            potenUseBtnSpr_[0].color           = Color.grey;
            potenBlasterItemCountLbl_.color    = Color.grey;
        }
    }


    //--------------------------------------------------
    // 클리어 버튼 On, Off
    //--------------------------------------------------
    private void UpdateClearBtnEnable(bool isEnable)
    {
        // Mirrors the blaster helper, but for button index 1 and the clear-count label.
        potenUseBtn[1].isEnabled = isEnable;

        if (isEnable == true)
        {
            potenUseBtnSpr_[1].color = Color.white;
            potenUseBtnName_[1].color = Color.white;
            potenUseBtnSpr_[1].color = Color.white;
            potenClearItemCountLbl_.color = countColor32;
        }
        else
        {
            potenUseBtnSpr_[1].color = Color.grey;
            potenUseBtnName_[1].color = Color.grey;
            potenUseBtnSpr_[1].color = Color.grey;
            potenClearItemCountLbl_.color = Color.grey;
        }
    }
}
