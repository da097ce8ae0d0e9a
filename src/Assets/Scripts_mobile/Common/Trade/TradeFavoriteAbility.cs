//using Net.Maple.Community;
using UnityEngine;


namespace Trade
{
	/// <summary>
	/// UI references for a card's ability list. SetUI fills title and value label slots in a fixed
	/// order, and the label arrays are indexed together.
	/// </summary>
	[System.Serializable]
	public class TradeFavoriteAbility
	{
		// Anchors, Panels, ScrollBars
		public GameObject objAbility_;
		// Labels, TextMeshes
		public UILabel[] abilityTitle_;
		public UILabel[] ability_;

		public TradeFavoriteAbility()
		{
		}

		public void SetActive( bool isActive)
		{
			objAbility_.SetActive(isActive);
		}

		/// <summary>
		/// Clears every label, fetches the set-deck bonus only when addSetdeck is true, then lists
		/// batters as power, contact, speed, throwing and defence, or pitchers as stamina, control
		/// and each stuff entry. isHitter picks the cast, so the card must be a BatterCard or a
		/// PitcherCard to match; otherwise the as-cast yields null and reading its status throws.
		/// </summary>
		public void SetUI(PlayerCard pPlayerCard, bool isHitter, bool showDualPosition, bool addSetdeck, int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague, bool viewPlayer, bool viewFullSetdeck)
		{
			// [+++] 능력치 1~6를 공백으로 초기화
			for (int i = 0; i < abilityTitle_.Length; ++i)
			{
				abilityTitle_[i].text = string.Empty;
			}

			// [+++] 능력치 1~6를 공백으로 초기화
			for (int i = 0; i < ability_.Length; ++i)
			{
				ability_[i].text = string.Empty;
			}

			// [+++] 세트덱 보너스 능력치
			SetdeckInfoBase SetdeckInfo = null;
			if ( true == addSetdeck)
			{
				SetdeckInfo = TradeUtil.GetSetdeckInfo(pYear, pTeamIndex, pCardLeague, viewPlayer, viewFullSetdeck);
			}

			// [+++] 선수타입 타자
			if (true == isHitter)
			{
				BatterCard ownBatterCard = pPlayerCard as BatterCard;
				// Bonuses go into tmpStatus in this order: dual position if requested, then MVP,
				// with the set-deck values added only as each one is shown.
				BatterStatus tmpStatus = new BatterStatus(ownBatterCard.status);

				// [+++] 겸업하는 포지션은 적용시킴.
				if (true == showDualPosition)
				{
					DualPositionUtil.GetPlusAbilityForDualPosition(ownBatterCard, false, ref tmpStatus);
				}

				// [+++] MVP 보너스 능력치를 적용함.
				LiveCardUtil.ApplyMVPAbilityBatter(ref tmpStatus, ownBatterCard);

				// [+++] 배열의 포인터 시작인덱스를 0으로 초기화.
				int objIndex = 0;

				// [+++] 세트덱 -> 파워
				if (null == SetdeckInfo)
				{
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_POW,	tmpStatus.power);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_CON,	tmpStatus.contact);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_SPD,	tmpStatus.speed);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_THRO,	tmpStatus.thro);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_DEF,	tmpStatus.defense);
				}
				else
				{
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_POW,	tmpStatus.power		+ SetdeckInfo.power);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_CON,	tmpStatus.contact	+ SetdeckInfo.contact);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_SPD,	tmpStatus.speed		+ SetdeckInfo.speed);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_THRO,	tmpStatus.thro		+ SetdeckInfo.thro);
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_DEF,	tmpStatus.defense	+ SetdeckInfo.defense);
				}
			}
			else
			{
				PitcherCard ownPitcheCard = pPlayerCard as PitcherCard;
				PitcherStatus tmpStatus = new PitcherStatus(ownPitcheCard.status);

				// [+++] 겸업하는 포지션은 적용시킴.
				if (true == showDualPosition)
				{
					DualPositionUtil.GetPlusAbilityForDualPosition(ownPitcheCard, false, ref tmpStatus);
				}

				// [+++] MVP 보너스 능력치를 적용함.
				LiveCardUtil.ApplyMVPAbilityPitcher(ref tmpStatus, ownPitcheCard);

				// [+++] 배열의 포인터 시작인덱스를 0으로 초기화.
				int objIndex = 0;

				// [+++] 세트덱 -> 파워
				if (null == SetdeckInfo)
				{
					// [+++] 체력은 균일하게 처리함.
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_STA,	tmpStatus.stamina);

					// [+++] 컨트롤
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_CONT,	tmpStatus.cont);

					// [+++] 포심 - 낙차까지 스텟처리 함. : STFF_ST_CHANGE
					for (int i = 0; i < tmpStatus.stuff.Length; ++i)
					{
						SetSingleAbility(ref objIndex, (ePlayerAbility)tmpStatus.stuff[i].index, tmpStatus.stuff[i].status);
					}
				}
				else
				{
					// [+++] 체력은 균일하게 처리함.
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_STA,	tmpStatus.stamina);

					// [+++] 컨트롤
					SetSingleAbility(ref objIndex, ePlayerAbility.PlayerAbil_CONT,	tmpStatus.cont + SetdeckInfo.control);

					// [+++] 포심 - 낙차까지 스텟처리 함. : STFF_ST_CHANGE
					for (int i = 0; i < tmpStatus.stuff.Length; ++i)
					{
						int tmpSetdeckBonus = 0;
						StuffInfo tmpStuffInfo = TableManager.Instance.GetStuffInfo(tmpStatus.stuff[i].index);
						// Stuff in the fast category gets the fastball bonus, and every other
						// category gets the curvball bonus.
						if (MaGuPacketLib.Enum.eStuffCategory.STUFF_CAT_FAST == tmpStuffInfo.movement)
						{
							// [+++] 직구계열 세트덱
							tmpSetdeckBonus = SetdeckInfo.fastball;
						}else{
							// [+++] 변화구계열 세트덱
							tmpSetdeckBonus = SetdeckInfo.curvball;
						}

						SetSingleAbility(ref objIndex, (ePlayerAbility)tmpStatus.stuff[i].index, tmpStatus.stuff[i].status + tmpSetdeckBonus);
					}
				}
			}
		}

		/// <summary>
		/// objectIndex moves on even when a zero value or a NONE ability is skipped, so that slot
		/// stays blank and later abilities keep their positions. Example: a batter with speed 0
		/// leaves slot 2 empty and shows throwing in slot 3. Past the end of abilityTitle_ it
		/// returns without writing, and ability_ must be at least as long as abilityTitle_.
		/// </summary>
		private void SetSingleAbility( ref int objectIndex, ePlayerAbility abil, int abilPoint)
		{
			// [+++] 능력치가 0이라면 건너뜀.
			if (0 == abilPoint)
			{
				objectIndex += 1;
				return;
			}

			// [+++] 능력치 번호가 none이라면 안봄.
			if (ePlayerAbility.PlayerAbil_NONE == abil)
			{
				objectIndex += 1;
				return;
			}

			if(objectIndex >= abilityTitle_.Length)
				return;

			// [+++] 타이틀
			abilityTitle_[objectIndex].text	= AbilityUtil.GetAbilityString(abil);

			// [+++] 수치
			ability_[objectIndex].text		= abilPoint.ToString();

			// 수치가 80 미만일땐 회색, 80 이상부터 빨강
			if( abilPoint < 80 )
				ability_[objectIndex].color = new Color32(0x6a, 0x6a, 0x6a, 0xff);
			else
				ability_[objectIndex].color = new Color32(0xae, 0x00, 0x17, 0xff);

			// [+++] 언급된 오브젝트 인덱스 번호 갱신
			objectIndex += 1;
		}
	}
}
