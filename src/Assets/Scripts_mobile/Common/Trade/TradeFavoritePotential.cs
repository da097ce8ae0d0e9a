//using Net.Maple.Community;
using UnityEngine;


namespace Trade
{
	/// <summary>
	/// UI references for a card's potential slots; btnPoten_, txtPoten_ and imgPotenEmpty_ are
	/// indexed together, so the other two must be at least as long as btnPoten_.
	/// </summary>
	[System.Serializable]
	public class TradeFavoritePotential
	{
		// Buttons
		public UIButton btnVeteranPotential_;
		public UIButton[] btnPoten_;

		// Labels, TextMeshes
		public UILabel txtPotential_;
		public UILabel[] txtPoten_;

		// UI Image ( NGUI Sprite, TkSpriteUVAnimationPlayer, UnityEngine.UI.Image )
		public UISprite[] imgPotenEmpty_;

		public TradeFavoritePotential()
		{
		}

		/// <summary>
		/// The handler is named as a string and looked up on target.
		/// </summary>
		public void SetDel_VeteranPoten( UnityEngine.MonoBehaviour target, string fuctionName)
		{
				NGUIUtil.AddEventOnClick( target, fuctionName, btnVeteranPotential_);
		}

		public void SetDel_Poten( UnityEngine.MonoBehaviour target, string fuctionName)
		{
			for (int i = 0; i < btnPoten_.Length; ++i )
				NGUIUtil.AddEventOnClick( target, fuctionName, btnPoten_[i] );
		}

		/// <summary>
		/// Normal-grade cards get disabled buttons and empty placeholders. Other grades enable the
		/// buttons, clear every text, show potential2's name when its index is nonzero, and write
		/// one name per potential slot. txtPoten_ must cover every slot the card holds.
		/// </summary>
		public void SetUI(PlayerCard pPlayerCard)
		{
			Card.eGrade pGrade = TradeFavoriteInner.GetCardGrade(pPlayerCard);

			// [+++] 일반 포텐
			if (pGrade.Equals(Card.eGrade.Normal))
			{
				for(int i = 0; i < btnPoten_.Length; ++i)
				{
					// [+++] 버튼 비활성화
					btnPoten_[i].enabled = false;

					// [+++] 포텐명
					txtPoten_[i].gameObject.SetActive(false);
					imgPotenEmpty_[i].gameObject.SetActive(true);
				}

				// [+++] 포텐유형
				txtPotential_.text	= string.Empty;
			}
			else
			{
				for(int i = 0; i < btnPoten_.Length; ++i)
				{
					// [+++] 버튼 활성화
					btnPoten_[i].enabled = true;

					// [+++] 포텐명
					txtPoten_[i].gameObject.SetActive(true);
					imgPotenEmpty_[i].gameObject.SetActive(false);
				}

				// [+++] 포텐유형
				txtPotential_.text	= string.Empty;
				for(int i = 0; i < txtPoten_.Length; ++i)
					txtPoten_[i].text	= string.Empty;

				// [+++] 포텐유형
				PotentialInfo potenInfo = TableManager.Instance.GetPotentialInfo(pPlayerCard.basicInfo.potential2);

				// [+++] 포텐 유형 보유시
				if( null != potenInfo && false == potenInfo.index.Equals(0) )
				{
					txtPotential_.text	= potenInfo.name;
				}

				// [+++] 보유 포텐슬롯만큼 돌림.
				for(int i = 0; i < pPlayerCard.basicInfo.potential.Length; ++i)
				{
					// [+++] 포텐션식별자
					PotentialInfo tmpPotenInfo = GetPotentialInfo(pPlayerCard, i);

					// [+++] 식별자가 없으면 이하로직 무시
					if(null == tmpPotenInfo)
						continue;

					// [+++] 포텐명
					txtPoten_[i].text = tmpPotenInfo.name;
				}
			}
		}

		/// <summary> [+++] 게임오브젝트 인덱스 번호를 얻어옴. </summary>
		public int GetPotentialNumber(GameObject go)
		{
			// Returns 0 when go is none of the buttons, the same result as the first button.
			for(int i = 0; i<btnPoten_.Length; ++i)
			{
				if( btnPoten_[i].gameObject == go )
					return i;
			}

			return 0;
		}

		// [+++] 카드포텐지수 <-> 포텐정보
		private PotentialInfo GetPotentialInfo(PlayerCard pPlayerCard, int potentialSlotIndex)
		{
			if (pPlayerCard.basicInfo.potential.Length <= potentialSlotIndex)
				return null;

			// [+++] 카드 등급
			Card.eGrade tmpGrade = pPlayerCard.Grade;
			switch (tmpGrade)
			{
			// A Changeable card shows only slot 0, whose potential comes from the card's position
			// and potentialPoint - 1 rather than from the stored slot value.
			case Card.eGrade.Changeable:
				// [+++] 포텐슬롯이 1번째를 초과하는 슬롯은 무시
				if (0 < potentialSlotIndex)
					return null;

				// [+++] 변신강화
				int tmpOwnIndex = TableManager.Instance.GetChangeablePotentialIndex(pPlayerCard.basicInfo.position, pPlayerCard.potentialPoint - 1);
				return TableManager.Instance.GetPotentialInfo(tmpOwnIndex);
			}

			return TableManager.Instance.GetPotentialInfo(pPlayerCard.basicInfo.potential[potentialSlotIndex]);
		}
	}
}
