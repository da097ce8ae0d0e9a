using UnityEngine;

namespace Trade
{
    /// <summary>
    /// 거래소, 선수 재능 코칭 버튼이 있는 TopUI 인 TradeTopOther를 구현합니다.
    /// </summary>
    public class TradeTopOther : TradeTopBase
    {
        public TradeTopSort     tradeTopSort_;      // 정렬 버튼 상위 객체
        public UIToggle         tglCoachTrainingPotential_;      // 선수 재능 코칭 버튼
        public int              SelectStringIndex
        {
            get
            {
                return tradeTopSort_.SelectStringIndex;
            }
        }

        /// <summary>
        /// 선수 재능 코칭 버튼이 선택되었는지 여부
        /// </summary>
        public bool IsCoachTraining
        {
            get
            {
                return tglCoachTrainingPotential_.value;
            }
        }

        public void Start()
        {
            NGUIUtil.SetEventOnChange(this,
                "OnClick_CoachTrainingPotential", tglCoachTrainingPotential_);
        }

        /// <summary>
        /// 선수 재능 코칭 버튼과 정렬 버튼을 끈다.
        /// </summary>
        public void SetActiveDefault()
        {
            tglCoachTrainingPotential_.value = false;
            base.SetActive(true);
            tradeTopSort_.SetActive(false);
            tglCoachTrainingPotential_.gameObject.SetActive(false);
        }

        public override void SetActive(bool setActive)
        {
            // "선수 재능 코칭" 버튼은 항상 꺼진상태로 유지합니다!
            SetActiveDefault();

            base.SetActive(setActive);
        }

        /// <summary>
        /// 정렬(Sort) 버튼을 켭니다.
        /// </summary>
        /// <param name="listType"></param>
        public void SetSortType(eTRADE_LIST_TYPE listType)
        {
            tradeTopSort_.SetActive(true);
            tradeTopSort_.SetSortType(listType);
        }

        /// <summary>
        /// 선수 재능 코칭 버튼을 켭니다.
        /// </summary>
        public void OnCoachTrainingPotential()
        {
            tglCoachTrainingPotential_.gameObject.SetActive(true);
        }

        /// <summary>
        /// 선수 재능 코칭 버튼이 선택되었을 때
        /// </summary>
        /// <param name="go"></param>
        void OnClick_CoachTrainingPotential(GameObject go)
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
            TradeScene.Instance.ScriptToolTipPopup.ForceQuit();
        }
    }
}
