/*
 * Plays a horizontal card roulette that scrolls through a shuffled mix of decoy cards and stops on
 * a fused result card, then hands off to message popups. OpenPopup picks a roulette type from the
 * result card and the FusionRouletteParameter, and builds _resultCardList through MakeRoulette:
 * quotas, table fills, duplicate and position filters, then a random reorder. It then lays out a
 * fixed pool of ten card views and sets the starting scroll offset. Update advances the panel clip
 * offset every frame with a falling speed, recycles views that drop off the left, and snaps to the
 * result once the center index passes resultCardArrayIndex. OpenResultCardPopup then opens the
 * result popup, whose callbacks lead through OpenTreasureBoxPopup or straight to ClosePopup, and
 * isRoulleteEnd keeps the popup from reporting closed before that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ListExtensions;
using MaGuClientEnums;
using UnityEngine;

/// <summary>
/// Back events are registered in OnOpenedPopup and unregistered before any result popup opens, so
/// back presses during the spin reach the empty OnBackEvent.
/// </summary>
public class CardFusionPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
	/// <summary>
	/// Chooses which card tables and which quota fields fill the roulette in
	/// MakeRouletteFillFakeCards.
	/// </summary>
	private enum eRouletteType
	{
		/// <summary>
		/// GetRouletteType returns this when no animation applies, and OpenPopup then shows the
		/// result popup directly.
		/// </summary>
		Roulette_NONE = 0,
		Roulette_RARE_BEGIN = 1,
		Roulette_RARE_PITCHER = 2,
		Roulette_RARE_BATTER = 3,
		Roulette_RARE_STAFF = 4,
		Roulette_RARE_END = 5,
		Roulette_SNN_BEGIN = 6,
		Roulette_SNN_PITCHER = 7,
		Roulette_SNN_BATTER = 8,
		Roulette_SNN_STAFF = 9,
		Roulette_LEGEND_PITCHER = 10,
		Roulette_LEGEND_BATTER = 11,
		Roulette_ELITE_PITCHER = 12,
		Roulette_ELITE_BATTER = 13,
		Roulette_BLACK_PITCHER = 14,
		Roulette_BLACK_BATTER = 15,
		Roulette_CHANGEABLE_PITCHER = 16,
		Roulette_CHANGEABLE_BATTER = 17,
		Roulette_ELITE_ALL = 18,
		Roulette_SNN_END = 19,
	}

	/// <summary>
	/// cellWidth times the grid's x scale is the card width that every scroll calculation uses.
	/// </summary>
	public UIGrid cardGrid_;
	/// <summary>
	/// clipOffset.x is the scroll position; OpenPopup and Update always set it together with the
	/// opposite-sign local x of cardScrollView_.
	/// </summary>
	public UIPanel cardScrollViewPanel_;
	public UIScrollView cardScrollView_;

	/// <summary>
	/// Pool of card views, capped at LIMIT_CARD_COUNT by OpenPopup and recycled by Update as they
	/// leave the left side.
	/// </summary>
	public List<CardObjectBase> cardObjects_ = new List<CardObjectBase>();

	/// <summary>
	/// When true, GetRouletteType uses the caller's preservation type instead of forcing the rare
	/// one.
	/// </summary>
	private bool _isUpperRare;
	/// <summary>
	/// Quota for the elite, black and changeable preserve roulettes.
	/// </summary>
	private const int MAX_ROULETTE_CARD_COUNT = 24;

	/// <summary>
	/// Looked up by slot index in OpenPopup; its index is shown in the result popup and it is the
	/// card handed to OpenBragPopup.
	/// </summary>
	private PlayerCard				_resultCard;
	/// <summary>
	/// Also a one-shot latch: once true, Update does nothing until OpenPopup resets it.
	/// </summary>
	private bool _showResultPopup;							// 결과카드 보여줬는지 체크
	/// <summary>
	/// Only the entry MakeRoulette adds for the result has Value true; every decoy is added with
	/// false.
	/// </summary>
	private List<KeyValuePair<int, bool>>	_resultCardList				= new List<KeyValuePair<int, bool>>();			//	카드 인덱스 + 화살표 여부
	/// <summary>
	/// Virtual stop index: _resultCardList.Count plus the result's position, so the spin runs a
	/// full lap first; e.g. 26 entries with the result at 23 gives 49.
	/// </summary>
	public int					resultCardArrayIndex 		= 0;		// 결과카드 리스트 인덱스
    /// <summary>
    /// Grows past the list length; Update wraps it with % to find the view and the list entry.
    /// </summary>
    public int                  currentCenterIndex          = 0;        // 현재 중심 위치.
	/// <summary>
	/// Starting center index; the starting clip offset in OpenPopup is built from it.
	/// </summary>
	private const int CURRENT_CENTER_BASE_INDEX 			= 3;
	/// <summary>
	/// Number of card views kept, and also the starting normal-card quota.
	/// </summary>
	private const int LIMIT_CARD_COUNT = 10;
	/// <summary>
	/// Half the visible width, the count of views times the card width over two; adding it to the
	/// clip offset gives the content x under the center.
	/// </summary>
	private float				_scrollHalfWidth			= 0f;
	/// <summary>
	/// Passed as the data argument of the result popup and read back in OpenTreasureBoxPopup.
	/// </summary>
	private int 	_recvTreasureBox;   // 획득한 보물상자의 갯수, 0이면 보물상자 없는 메시지를 우선 뿌려주면 됨.
	/// <summary>
	/// Slots 0 fast lines, 1 spin effect, 2 finish effect, 3 lucky glow, as loaded in
	/// CreateEffects.
	/// </summary>
	private GameObject[] effects;
	/// <summary>
	/// Chooses the fusion-result popup with the treasure box step over the plain lottery-result
	/// popup.
	/// </summary>
	private bool _fusionMessage;
	private bool _isLuckyFusion;

	/// <summary>
	/// Resets isRoulleteEnd so OnClosedPopup reports false until ClosePopup runs again.
	/// </summary>
	public void OnOpenedPopup(GameObject popup)
	{
		Singleton<BackEventManager>.Instance.Register(this);
		isRoulleteEnd = false;
	}

	//룰렛 연출 끝나기 전에 팝업이 닫히지 않도록 함
	private bool isRoulleteEnd;

	/// <summary>
	/// Stays false from opening until ClosePopup sets isRoulleteEnd.
	/// </summary>
	public bool OnClosedPopup()
	{
		return isRoulleteEnd;
	}

	public void OnBackEvent()
	{
		// 카드퓨전 연출중에는 뒤로 가기 처리 하지 않음
	}

	/// <summary>
	/// Sets the flag before Close so OnClosedPopup reports true from then on.
	/// </summary>
	public void ClosePopup(object data)
	{
		isRoulleteEnd = true;
		UnitySingleton<PopupControl>.Instance.Close(this);
	}


	/// <summary>
	/// Runs only while the object is active and the latch is off, that is from a roulette started
	/// by OpenPopup until the result is reached.
	/// </summary>
	public void Update()
	{

		// 1. 결과카드쪽으로 중심이 아직 옮겨가지 않았을 때.
		if(false == this._showResultPopup){

			// 카드의 넓이 - ( 컨테이너)spider 또는 scrollview 와의 간격 포함
			float fCardWidth =
				this.cardGrid_.transform.localScale.x * this.cardGrid_.cellWidth;


			// The 0.55 biases rounding; e.g. card width 200, half width 1000, starting clip -400
			// gives (600)/200+0.55 = 3.55, truncated to 3, the starting center index.
			int cardIndex =	// ( 스크롤 위치 + 스크롤뷰 정 가운데 / 카드의 크기 + 공백 )
				(int)((this.cardScrollViewPanel_.clipOffset.x + this._scrollHalfWidth) / fCardWidth + 0.55f);


			// 중심 카드가 다른 카드로 넘어갈 때만 체크.
			if (this.currentCenterIndex != cardIndex)
			{
				// play fx and sound.
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff32");
			}
			// The eff32 tick above plays once per change of center card, not per frame.
			this.currentCenterIndex = cardIndex;

			// The division uses floats; e.g. with resultCardArrayIndex 49 the fast-line effect
			// switches off once the center index reaches 33 (past 32.67).
			if (this.currentCenterIndex > resultCardArrayIndex / 3f * 2f)
			{
				this.effects[0].SetActive(false);
			}

			// 결과카드에서 멈춘 순간. 
			// 만약 0 이면 안됨.
			if (this.currentCenterIndex > this.resultCardArrayIndex)
			{

				// 카드 표시를 resultCardArrayIndex에서 멈추게 함.

				float fClipOffset = this.resultCardArrayIndex * fCardWidth + fCardWidth / 2 - this._scrollHalfWidth;//현재클립위치 설정함.
				
				// Snaps so the view center lies at resultCardArrayIndex * width + width / 2; clip
				// offset and scroll view position move together as elsewhere.
				this.cardScrollViewPanel_.clipOffset = new Vector2(fClipOffset, 0);//ClipOffset을 조절함.
				this.cardScrollView_.transform.localPosition = new Vector3(-fClipOffset, 0, 0);//CardFiliationPopup을 이동시킴.

				// 최초로 한번만 피니시 이펙트 갱신
				if (false == this._showResultPopup)
				{
					// 연출 종료, 결과창 표시.
					// 연출 종료 이펙트 표시.

					this.effects[1].SetActive(false);
					this.effects[3].SetActive(false);
					// Turns off the lucky glow and the spin effect and shows the finish effect
					// before the result popup appears.
					this.effects[2].SetActive(true);

					// StartCoroutine runs OpenResultCardPopup up to its wait, playing the stop
					// sound now; the one-second wait lets the finish effect play before the popup.
					StartCoroutine(this.OpenResultCardPopup(1.0f));

					// From the next frame Update skips all scrolling.
					this._showResultPopup = true;
				}

				// The stop frame skips the movement and recycling below.
				return;
			}

			// 시작할 때 빨랐다가 끝으로 갈수록 느려지게 하기 위한 조절계수.
			// 1000 / ( 900 * x^2 / xMax^2 + 150 )
			float slowdownFactor = 1000f /
				( 900 * this.currentCenterIndex * this.currentCenterIndex/ (resultCardArrayIndex*resultCardArrayIndex) + 150);
			
			// 시간이 멈춰도 표시가 되도록 SafeDeltaTime 사용.
			float fMoveWidth = fCardWidth * slowdownFactor * TimeManager.SafeDeltaTime * 2f;

			// slowdownFactor is 1000/(900x²/R² + 150) with x the center index and R
			// resultCardArrayIndex; 900*x*x/(R*R) is integer division, so it steps. E.g. R 49: x 3
			// gives 900*9/2401 = 3 and 1000/153 ≈ 6.5, x 49 gives 1000/1050 ≈ 0.95. Times 2 card
			// widths per second, the spin starts near 13 cards a second and ends near 2.
			float fNewClipOffset = this.cardScrollViewPanel_.clipOffset.x + fMoveWidth;
			
			// The new clip offset is read back on the next frame to compute cardIndex.
			this.cardScrollViewPanel_.clipOffset = new Vector2(fNewClipOffset, 0);//ClipOffset을 조절함.
			this.cardScrollView_.transform.localPosition = new Vector3(-fNewClipOffset, 0, 0);//CardFiliationPopup을 이동시킴.


			// 카드가 먼저 오른쪽에 2개 이상 붙어 있으므로 조건에 걸리지 않고,
			// 2가 넘어가게 되면 위치를 옮겨주면 됨.

			int tmpa = (this.currentCenterIndex >= this.cardObjects_.Count) ? 
				((this.currentCenterIndex - this.cardObjects_.Count) % this.cardObjects_.Count) : this.currentCenterIndex;
			
			// 자리수가 넘어서면 변경.
			int dd = (this.currentCenterIndex >= this._resultCardList.Count) ? 
				(this.currentCenterIndex - this._resultCardList.Count) % this._resultCardList.Count :  this.currentCenterIndex;
			

			// tmpa is the view now at the center and dd the list entry it shows; (c - n) % n
			// equals c % n for c ≥ n, so e.g. 10 views, 26 entries and center 28 give view 8 and
			// entry 2. Every view more than three cells left of the center view is moved to the
			// right end and given a new card.
			for (int i = 0; i < this.cardObjects_.Count; i++)
			{
				// 가운데 인덱스 + 마진 * 3 이 
				// 이동 카드 아이템 + 간격 이랑 비교 했을 때 이동카드 아이템의 위치가 작으면
				if (this.cardObjects_[i].transform.localPosition.x + this.cardGrid_.cellWidth * 3
				< this.cardObjects_[tmpa].transform.localPosition.x)
				{
					Vector3 vector = this.cardObjects_[i].transform.localPosition;

					// The views are treated as a ring in array order: view i goes one cell after
					// view i-1, and view 0 after the last view.
					if (i != 0)
					{
						vector.x = this.cardObjects_[i - 1].transform.localPosition.x + this.cardGrid_.cellWidth;
					}
					else
					{
						vector.x = this.cardObjects_[this.cardObjects_.Count - 1].transform.localPosition.x + this.cardGrid_.cellWidth;
					}
					// Only x changes; y and z keep the grid layout.
					this.cardObjects_[i].transform.localPosition = vector;

					// The moved view's distance right of the center view is i - tmpa, plus the
					// view count when i < tmpa; adding it to dd gives its list entry. E.g. 10
					// views, tmpa 5, i 1, dd 12: 10 + 12 - 4 = 18, six entries right of 12.
					int tmp = this.cardObjects_.Count + dd - (tmpa - i);
					if (tmpa < i)
					{
						tmp -= this.cardObjects_.Count;
					}
					// Wraps once into 0..Count-1 of the result list.
					if (tmp >= this._resultCardList.Count)
					{
						tmp %= this._resultCardList.Count;
					}
					else if (tmp < 0)
					{
						tmp += this._resultCardList.Count;
					}
					// Assigning CardIndex changes which card the recycled view shows.
					this.cardObjects_[i].CardIndex = this._resultCardList[tmp].Key;
				}
			}
		}		
	}

	// 카드 인덱스 , 배열 인덱스
	private void AddCardObject(int cardIndex, int arrayIndex)
	{
		// Two-digit suffix, e.g. index 7 gives "CardObject07", so existing views are found by name
		// on later runs.
		string objName = "CardObject" + arrayIndex.ToString("D2");

		// A view with this name already under the grid is reused and only shown and given the new
		// card.
		Transform tr = this.cardGrid_.transform.FindChild(objName);

		if (tr != null)
		{
			tr.gameObject.SetActive(true);
			tr.GetComponent<CardObjectBase>().CardIndex = cardIndex;
			return;
		}


		// No view with that name: a new one is made from the shared CardBase prefab.
		GameObject obj = Instantiate(ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase")) as GameObject;

		// The lines below address the new view as cardObjects_[arrayIndex], which relies on views
		// being made in arrayIndex order, as OpenPopup's 0..9 loop does.
		this.cardObjects_.Add(obj.GetComponent<CardObjectBase>());

		// Parented to the grid with reset transforms so that Reposition in OpenPopup lays it out.
		obj.transform.parent = this.cardGrid_.transform;
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localPosition = new Vector3(0f, 0f, 0f);

		obj.name = objName;
		this.cardObjects_[arrayIndex].gameObject.SetActive(true);
		this.cardObjects_[arrayIndex].CardIndex = cardIndex;
	}

	//연출이 완료 된 후 결과창을 씀.
	private IEnumerator OpenResultCardPopup(float delay = 0.0f)
	{
		// Plays as soon as the coroutine starts, before the wait.
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff33");

		yield return new WaitForSeconds(delay);

		// Back presses go to other listeners again once the result popup is about to show.
		Singleton<BackEventManager>.Instance.UnRegister(this);

		// Fusion results go through OpenTreasureBoxPopup with the box count as data; the other
		// branch closes directly.
		if (this._fusionMessage == true)
		{
			//	값이 1이상이면 보물상자 획득가능.
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK_Card(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_FUSION_RESULT"),
			                                                       (int)this._resultCard.index, this.OpenTreasureBoxPopup, this._recvTreasureBox, true);
			// 팝업 끄기 --> 연출 끝난 후 표시 되도록 수정.
			base.gameObject.SetActive(false);
		}
		else
		{
			// Lottery results skip the treasure box message and the brag popup; OK goes straight
			// to ClosePopup.
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK_Card(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_LOTTERY_RESULT"),
			                                                       (int)this._resultCard.index, this.ClosePopup, null, true);
			// 팝업 끄기 --> 연출 끝난 후 표시 되도록 수정.
			base.gameObject.SetActive(false);
		}
	}

	// 결과 카드가 특정 등급이면 자랑하기 팝업을 표시.
	private static void OpenBragPopup(object obj)
	{
		// A null object gives null here; any non-null object that is not a PlayerCard throws
		// InvalidCastException.
		PlayerCard receiveCard = (PlayerCard)obj;

		if(receiveCard == null)return;
		if(receiveCard.basicInfo == null)return;

		// Only cards whose lv is exactly 50 or 4 open the chat brag popup.
		if (receiveCard.basicInfo.lv == 50
		||  receiveCard.basicInfo.lv == 4)
		{
			ChatUtil.OpenPopupGachaFusion(receiveCard.basicInfo.index);
		}
	}

	// 카드퓨전 실행
	public bool OpenPopup(FusionRouletteParameter param)
	{

		// Starts hidden; only the roulette path below shows the popup again.
		this.gameObject.SetActive(false);
		
		//연출 시작하면 결과창까지 끊김없이 자동으로 넘어감.
		this.cardGrid_.gameObject.SetActive(false);

		// Clears the latch so Update runs again when the popup is reused.
		this._showResultPopup = false;

		this._fusionMessage = param.fusionMessage;

		this._isUpperRare = param.isUpperRare;

		this._recvTreasureBox = param.recvTreasureBox;

		this._isLuckyFusion = param.isLuckyFusion;


		// 1. 결과 카드 찾기
		this._resultCard = UnitySingleton<CardManager>.Instance.GetCardFromSlotIndex(
			param.slotIndex) as PlayerCard;

		// Returning false leaves the popup and its grid inactive.
		if (null == this._resultCard) return false;//로또가 아닌 기존 방식 호출에 대한 조치.


		// 2. 결과 카드의 fusion 정보 가져오기.
		MaGuPacketLib.Enum.eCardType resultCardType = this.GetFusionCardType(this._resultCard);
		// Grade and type drive the quota subtraction in MakeRouletteGetQuota.
		MaGuPacketLib.Enum.eCardGrade resultCardGrade = this.GetFusionCardGrade(this._resultCard);
		// Gives CardLeague_END for leagues the roulette does not use, which then indexes the table
		// lists.
		MaGuPacketLib.Enum.eCardLeague resultCardLeague = this.GetFusionLeague(this._resultCard, param.league);


		//	룰렛 타입 판단.
		CardFusionPopup.eRouletteType rouletteType =
			this.GetRouletteType(this._resultCard, param.staff, param.playerType, param.preType, param.posType);
		
		// No roulette: the fusion-result popup opens at once, still chaining to
		// OpenTreasureBoxPopup.
		if (CardFusionPopup.eRouletteType.Roulette_NONE == rouletteType)
		{
			Singleton<BackEventManager>.Instance.UnRegister(this);
			//연출없이 카드를 표시해줌
			UnitySingleton<MessagePopup>.Instance.OpenPopupOK_Card(UnitySingleton<StringManager>.Instance.Get("TEAMINFO_FUSION_FUSION_RESULT"),
			                                                       (int)this._resultCard.index, this.OpenTreasureBoxPopup, this._recvTreasureBox, true);
			base.gameObject.SetActive(false);
			return true;
		}
		else
		{
			// The object and grid become active only here, so Update starts on the next frame.
			base.gameObject.SetActive(true);

			this.cardGrid_.gameObject.SetActive(true);
		}

		MaGuPacketLib.Enum.eCardType fusionRouletteCardType = this.GetFusionRouletteCardType(param.playerType);

		// Returns the result's position in the freshly built _resultCardList.
		int resultCenterIndex = this.MakeRoulette(rouletteType, resultCardLeague, 
		                                          resultCardType, resultCardGrade, fusionRouletteCardType, param);

		// E.g. 26 entries with the result at 23: stop index 49.
		resultCardArrayIndex = this._resultCardList.Count + resultCenterIndex;
		// 연출이 잘 이뤄지도록 중간 인덱스 값을 바로 넣어줌.
		currentCenterIndex = CURRENT_CENTER_BASE_INDEX;

		// Fills the ten views in order, cycling the list; with 6 entries views 6..9 show entries
		// 0..3. The list always holds at least the result entry.
		for (int i = 0; i < LIMIT_CARD_COUNT; ++i)
		{
			AddCardObject(this._resultCardList[i % this._resultCardList.Count].Key, i);
		}

		// Views from a longer earlier pool beyond ten are destroyed and dropped from the list.
		if (LIMIT_CARD_COUNT < this.cardObjects_.Count)
		{
			int count = this.cardObjects_.Count - LIMIT_CARD_COUNT;
			for (int i = LIMIT_CARD_COUNT; i < this.cardObjects_.Count; ++i)
			{
				UnityEngine.Object.Destroy(this.cardObjects_[i].gameObject);
			}
			this.cardObjects_.RemoveRange(LIMIT_CARD_COUNT, count);
		}

		// Set to the view count (10) and used below as the number of visible cards.
		this.cardScrollView_.momentumAmount = this.cardObjects_.Count;

		GameObjectUtil.SetLayerRecursively(this.cardGrid_.gameObject, "UI_Popup");
		// Lays out the views before the scroll offsets below are applied.
		this.cardGrid_.Reposition();

		// E.g. cell width 200, scale 1, 10 views: half width 1000.
		this._scrollHalfWidth		= (float)(this.cardGrid_.cellWidth * this.cardGrid_.transform.localScale.x * this.cardScrollView_.momentumAmount / 2f);
		// Three cards in: with the numbers above 600, giving a starting clip offset of -400.
		float clipOffset			= (float)(this.cardGrid_.cellWidth * this.cardGrid_.transform.localScale.x * this.currentCenterIndex);

		// 시작 값을 설정해줌. 
		this.cardScrollViewPanel_.clipOffset = new Vector2(clipOffset - this._scrollHalfWidth, 0);//ClipOffset을 조절함.

		// The scroll view moves opposite to the clip offset, as in Update.
		this.cardScrollView_.transform.localPosition = new Vector3(this._scrollHalfWidth - clipOffset, 0, 0);

		// CreateEffects must come first because ShowRoulletteEffect indexes the array.
		this.CreateEffects();
		this.ShowRoulletteEffect();

		return true;
	}

	//룰렛 연출에 필요한 이펙트 표시
	private void ShowRoulletteEffect()
	{
		// Fast lines and spin effect run during the spin; the finish effect stays hidden until
		// Update reaches the result.
		effects[0].SetActive(true);
		effects[1].SetActive(true);
		effects[2].SetActive(false);

		//럭키 퓨전일 때 럭키 퓨전 연출 이펙트 표시
		if(_isLuckyFusion){
			// The glow is only switched on here; Update switches it off at the stop.
			effects[3].SetActive(true);
		}
	}

	//룰렛 연출에 필요한 것들 생성
	private void CreateEffects()
	{
		// Effects are created once per component and reused on later runs.
		if(effects != null && effects.Length > 0)return;

		effects = new GameObject[4];
		
		effects[0] = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/TeamInfo_Card_Fusion_EF_FastLine"))as GameObject;
		effects[1] = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/TeamInfo_Card_Fusion_EF"))as GameObject;
		//최종타 이펙트
		effects[2] = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/TeamInfo_Card_Fusion_End_EF"))as GameObject;
		//럭키 퓨전 이펙트
		effects[3] = Instantiate(ResourceLoader.Load<GameObject>("Graphic/FX/Lobby/Prefab/TeamInfo_Card_Fusion_LuckyMix_Glow_EF"))as GameObject;
		
		for(int i = 0; i < effects.Length; i ++)
		{       
			// All effects sit under the child named "FX" with reset transforms.
			effects[i].transform.parent = base.transform.FindChild("FX");
			effects[i].transform.localPosition = Vector3.zero;
			effects[i].transform.localRotation = Quaternion.identity;
			effects[i].transform.localScale = Vector3.one;
			// Created hidden; ShowRoulletteEffect turns the needed ones on.
			effects[i].SetActive(false);
			
			// Puts the effects on the UI_Effect_2 layer.
			GameObjectUtil.SetLayerRecursively(effects[i], "UI_Effect_2");
		}
	}
	//획득한 보물상자가 있다면 메시지 표시.
	public void OpenTreasureBoxPopup(object data)
	{
		// Unboxes the popup data; anything but a boxed int throws.
		int treasureBox = (int)data;

		// No treasure box: the brag check runs at once and the popup closes.
		if(treasureBox == 0)
		{
			// 성공한 결과의 카드를 보여줌.
			OpenBragPopup(this._resultCard);
			ClosePopup(null);
			return;
		}

		// Marks a new gift in the main UI before showing the box message.
		UnitySingleton<CommonMainUI>.Instance.NewGift = true;

		// The message format receives the box count.
		string message = string.Format(UnitySingleton<StringManager>.Instance.Get("GET_TREASUREBOX_MESSAGE"), treasureBox);

		// The brag check runs only after this message is confirmed, with the result card as data.
		UnitySingleton<MessagePopup>.Instance.OpenPopupOK(message, OpenBragPopup, this._resultCard, true);

		// Closes right away; the message popup stays open on its own.
		ClosePopup(null);
	}

	//카드타입 가져옴.
	private MaGuPacketLib.Enum.eCardType GetFusionCardType(PlayerCard card)
	{

		//카드 종류별 
		switch ((eCardCategory)TableManager.ExtractCategoryFromIndex(card.basicInfo.index))
		{
		// Manager, coach and cheer categories all map to CardType_COACH; any other category gives
		// CardType_NONE.
		case eCardCategory.Category_Pitcher:		return MaGuPacketLib.Enum.eCardType.CardType_PITCHER;
		case eCardCategory.Category_Batter:			return MaGuPacketLib.Enum.eCardType.CardType_BATTER;
		case eCardCategory.Category_Staff_Manager:
		case eCardCategory.Category_Staff_Coach:
		case eCardCategory.Category_Staff_Cheer:	return MaGuPacketLib.Enum.eCardType.CardType_COACH;
		}

		return MaGuPacketLib.Enum.eCardType.CardType_NONE;
	}

	// 카드 등급 가져옴.
	private MaGuPacketLib.Enum.eCardGrade GetFusionCardGrade(PlayerCard card)
	{
		// The first matching grade test wins, checked from normal up to changeable; no match gives
		// CardGrade_NONE.
		if(TableManager.IsNormalCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_NORMAL;
		if(TableManager.IsSpecialCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_SPECIAL;
		if(TableManager.IsRareCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE;
		if(TableManager.IsEliteCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE;
		if(TableManager.IsLegendCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_LEGEND;
		if(TableManager.IsBlackCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_BLACK;
		if(TableManager.IsChangeableCard(card.basicInfo.lv)) return MaGuPacketLib.Enum.eCardGrade.CardGrade_CHANGEABLE;

		return MaGuPacketLib.Enum.eCardGrade.CardGrade_NONE;
	}


	// 룰렛에 사용할 리그 결정
	private MaGuPacketLib.Enum.eCardLeague GetFusionLeague(PlayerCard card, MaGuPacketLib.Enum.eCardLeague league)
	{
		// Any league value of 7 or more is rejected first.
		if((int)league >= 7)
		{
			return MaGuPacketLib.Enum.eCardLeague.CardLeague_END;
		}

		// Besides KBO and MLB, only CPBL is accepted, and only when running as Taiwan.
		if(league != MaGuPacketLib.Enum.eCardLeague.CardLeague_KBO 
		   && league != MaGuPacketLib.Enum.eCardLeague.CardLeague_MLB)
		{
			if(AppManager.IsTaiwan)
			{
				if(league != MaGuPacketLib.Enum.eCardLeague.CardLeague_CPBL)
				{
					return MaGuPacketLib.Enum.eCardLeague.CardLeague_END;
				}
			}
			else
			{
				return MaGuPacketLib.Enum.eCardLeague.CardLeague_END;	
			}
		}

		// A zero league that passes the checks above falls back to the card's own league code.
		if(league == 0)
		{
			return (MaGuPacketLib.Enum.eCardLeague)card.basicInfo.leagueCode;
		}

		return league;
	}

	// 룰렛 연출 타입 선정
	private CardFusionPopup.eRouletteType GetRouletteType(PlayerCard card, int staff, int playerType, 
			FusionUtil.eFusionPreservationType preservationType, FusionUtil.eFusionPositionType positionType)
	{

		// Upper-rare fusions keep the caller's preservation and position types.
		if(this._isUpperRare)
		{
			return this.GetRouletteType_nStaff(card,staff, playerType, preservationType, positionType);
		}

		// Otherwise rare and higher grades use the rare preservation, so players get an SNN
		// roulette and staff the SNN staff roulette.
		switch (this.GetFusionCardGrade(card))
		{
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE:
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE:
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_LEGEND:
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_BLACK:
			// 보존값을 레어로 지정.
			return this.GetRouletteType_nStaff(card, staff, playerType, FusionUtil.eFusionPreservationType.PreservationType_RARE, positionType);

		// Normal and special results, and any unmatched grade, get no roulette.
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_NORMAL:
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_SPECIAL:
			return CardFusionPopup.eRouletteType.Roulette_NONE;
		}

		return CardFusionPopup.eRouletteType.Roulette_NONE;
	}

	private CardFusionPopup.eRouletteType GetRouletteType_nStaff(PlayerCard card, int staff, int playerType, 
				FusionUtil.eFusionPreservationType preservationType, FusionUtil.eFusionPositionType positionType)
	{

		// Any non-zero staff value means no roulette.
		if (staff != 0)
		{
			return CardFusionPopup.eRouletteType.Roulette_NONE;// ( 그냥 기존대로 표시. 연출없음. )
		}

		// The card's table category picks pitcher, batter or staff roulettes; other categories get
		// Roulette_NONE.
		switch ((eCardCategory)TableManager.ExtractCategoryFromIndex(card.basicInfo.index))
		{
		case eCardCategory.Category_Pitcher:


			// For pitchers the preservation type is checked changeable, elite, legend, rare,
			// black, elite-all; anything else gives Roulette_RARE_PITCHER.
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_CHANGEABLE)
				return CardFusionPopup.eRouletteType.Roulette_CHANGEABLE_PITCHER;
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_ELITE)
				return CardFusionPopup.eRouletteType.Roulette_ELITE_PITCHER;
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_LEGEND)
				return CardFusionPopup.eRouletteType.Roulette_LEGEND_PITCHER;
			if (preservationType == FusionUtil.eFusionPreservationType.PreservationType_RARE)
				return CardFusionPopup.eRouletteType.Roulette_SNN_PITCHER;
			// A black preservation yields Roulette_BLACK_PITCHER.
			if (preservationType == FusionUtil.eFusionPreservationType.PreservationType_BLACK)
			{
				if (preservationType == FusionUtil.eFusionPreservationType.PreservationType_BLACK)
				{ return CardFusionPopup.eRouletteType.Roulette_BLACK_PITCHER;}
				if (this._isUpperRare)
				{ return CardFusionPopup.eRouletteType.Roulette_RARE_PITCHER;}

				return CardFusionPopup.eRouletteType.Roulette_SNN_PITCHER;
			}

			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_ELITE_ALL)
				return CardFusionPopup.eRouletteType.Roulette_ELITE_ALL;

			return CardFusionPopup.eRouletteType.Roulette_RARE_PITCHER;


		case eCardCategory.Category_Batter:

			// Batters follow the pitcher order, with the batter roulette types.
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_CHANGEABLE)
				return CardFusionPopup.eRouletteType.Roulette_CHANGEABLE_BATTER;
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_ELITE)
				return CardFusionPopup.eRouletteType.Roulette_ELITE_BATTER;
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_LEGEND)
				return CardFusionPopup.eRouletteType.Roulette_LEGEND_BATTER;
			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_RARE)
				return CardFusionPopup.eRouletteType.Roulette_SNN_BATTER;
			// A black preservation yields Roulette_BLACK_BATTER.
			if (preservationType == FusionUtil.eFusionPreservationType.PreservationType_BLACK)
			{
				if (preservationType == FusionUtil.eFusionPreservationType.PreservationType_BLACK)
				{ return CardFusionPopup.eRouletteType.Roulette_BLACK_BATTER;}
				if (positionType == FusionUtil.eFusionPositionType.PositionType_Batter || positionType == FusionUtil.eFusionPositionType.PositionType_InFielder ||
				    positionType == FusionUtil.eFusionPositionType.PositionType_OutFielder || positionType == FusionUtil.eFusionPositionType.PositionType_AllRandom)
				{
					if (this._isUpperRare)
					{return CardFusionPopup.eRouletteType.Roulette_RARE_BATTER;}
					return CardFusionPopup.eRouletteType.Roulette_SNN_BATTER;
				}
				else
				{
					if (this._isUpperRare)
					{return CardFusionPopup.eRouletteType.Roulette_RARE_PITCHER;}
					return CardFusionPopup.eRouletteType.Roulette_SNN_PITCHER;
				}
			}

			if(preservationType == FusionUtil.eFusionPreservationType.PreservationType_ELITE_ALL)
				return CardFusionPopup.eRouletteType.Roulette_ELITE_ALL;

			// Any other batter preservation type gives Roulette_RARE_BATTER.
			return CardFusionPopup.eRouletteType.Roulette_RARE_BATTER;
		// Both staff roulette types fall to the default branch in MakeRouletteFillFakeCards.
		case eCardCategory.Category_Staff_Manager:
		case eCardCategory.Category_Staff_Coach:
		case eCardCategory.Category_Staff_Cheer:

			// 임직원에서 최상위 카드는 어차피 임직원 내부 기준으로 레어가 최고.
			return (preservationType == FusionUtil.eFusionPreservationType.PreservationType_RARE)? 
				CardFusionPopup.eRouletteType.Roulette_SNN_STAFF : CardFusionPopup.eRouletteType.Roulette_RARE_STAFF;
		}

		return CardFusionPopup.eRouletteType.Roulette_NONE;
	}

	/// <summary>
	/// Gets the type of the fusion roulette card. 룰렛 결과용 카드 타입.
	/// </summary>
	/// <returns>The fusion roulette card type.</returns>
	/// <param name="playerType">Player type.</param>
	private MaGuPacketLib.Enum.eCardType GetFusionRouletteCardType(int playerType)
	{
		// 0 coach, 1 pitcher, 2 batter; any other value gives CardType_NONE.
		switch (playerType)
		{
		case 0: return MaGuPacketLib.Enum.eCardType.CardType_COACH;
		case 1: return MaGuPacketLib.Enum.eCardType.CardType_PITCHER;
		case 2: return MaGuPacketLib.Enum.eCardType.CardType_BATTER;
		}

		return MaGuPacketLib.Enum.eCardType.CardType_NONE;
	}


	private int MakeRoulette(eRouletteType rouletteType, MaGuPacketLib.Enum.eCardLeague rouletteLeague, 
	                         MaGuPacketLib.Enum.eCardType cardType, MaGuPacketLib.Enum.eCardGrade cardGrade, MaGuPacketLib.Enum.eCardType rouletteFakeType, FusionRouletteParameter param)
	{

		// The result is added first with Value true; every card the fill adds carries false.
		List<KeyValuePair<int, bool>> tempResultCardList = new List<KeyValuePair<int, bool>>();

		// 먼저 결과 카드를 리스트의 맨 앞에 넣어주고 다른 카드 넣어줌.
		tempResultCardList.Add(new KeyValuePair<int, bool>(param.cardIndex, true));

		// 룰렛에 적용할 카드를 넣어줌.
		this.MakeRouletteFillFakeCards(tempResultCardList, rouletteType, rouletteLeague, cardType, cardGrade, rouletteFakeType, param);


		// The member list is rebuilt from scratch on every run.
		this._resultCardList.Clear();

		// Holds the original positions not yet drawn.
		List<int> randomRouletteCardArrayIndexValue = new List<int>();
		
		for (int i = 0; i < tempResultCardList.Count; ++i)
		{
			randomRouletteCardArrayIndexValue.Add(i);
		}
		
		int tempResultCenterIndex = 0;
		
		// Draws without replacement: each pass takes a random remaining original position, so
		// every order of the cards is possible.
		for (int i = 0; i < tempResultCardList.Count; ++i)
		{
			int possible_random_index = UnityEngine.Random.Range(0, randomRouletteCardArrayIndexValue.Count);

			int array_value = randomRouletteCardArrayIndexValue[possible_random_index];

			this._resultCardList.Add(tempResultCardList[array_value]);
			
			// Records where the result landed in the new order.
			if (tempResultCardList[array_value].Value == true)
			{
				tempResultCenterIndex = i;
			}
			
			randomRouletteCardArrayIndexValue.RemoveAt(possible_random_index);
		}

		// With three or more entries the result must sit between 2 and Count-3; otherwise it swaps
		// with the entry at Count-3. E.g. 26 entries, result drawn at 1: swapped to 23, which is
		// returned.
		if (this._resultCardList.Count >= 3 && (tempResultCenterIndex < 2 || tempResultCenterIndex > this._resultCardList.Count - 3))
		{
			KeyValuePair<int, bool> tmp			= this._resultCardList[tempResultCenterIndex];
			this._resultCardList[tempResultCenterIndex] = this._resultCardList[this._resultCardList.Count - 3];
			this._resultCardList[this._resultCardList.Count - 3] = tmp;
			
			tempResultCenterIndex = this._resultCardList.Count - 3;//연출중에 결과값이 -3 인덱스에 위치함
		}

		// A list of one or two entries keeps the drawn position.
		return tempResultCenterIndex;
	}

	// 룰렛 타입에 따라 가짜 카드들을 채워줌.
	private void MakeRouletteFillFakeCards(List<KeyValuePair<int, bool>> destList, eRouletteType rouletteType, MaGuPacketLib.Enum.eCardLeague rouletteLeague, 
	                                       MaGuPacketLib.Enum.eCardType cardType, MaGuPacketLib.Enum.eCardGrade cardGrade, MaGuPacketLib.Enum.eCardType rouletteFakeType, FusionRouletteParameter param)
	{
		// Called for their effect on the shared TableManager lists before any fill reads them; the
		// fills with isRand false take entries in list order. Normal and special lists are not
		// shuffled.
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.pitcherRareCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.pitcherLegendCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague], 5);
		// Changeable lists are indexed by param.league2, not by the roulette league.
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.pitcherChangeableCardsListForFusion[(int)param.league2], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.batterRareCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.batterLegendCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague], 5);
		ListExtensionMethods.Shuffle(UnitySingleton<TableManager>.Instance.batterChangeableCardsListForFusion[(int)param.league2], 5);

		// Quotas are targets; MakeRouletteFillFakeCardsImpl can add fewer cards.
		FusionRouletteQuota quota = this.MakeRouletteGetQuota(rouletteType, cardGrade, cardType, param);

		switch (rouletteType)
		{
		// Rare roulettes draw from every grade of the position's tables; with default quotas that
		// is 10+6+4+2+2+2 = 26 decoys before the result grade is subtracted.
		case eRouletteType.Roulette_RARE_BATTER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterNormalCardsListForFusion[(int)rouletteLeague],
			                               quota.normal, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterSpecialCardsListForFusion[(int)rouletteLeague],
			                               quota.specialPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterRareCardsListForFusion[(int)rouletteLeague],
			                               quota.rarePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.elitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.blackPlayer, true, param.posType);
			
			break;
			
		// SNN roulettes start at rare: default quotas 20+2+2+2 = 26.
		case eRouletteType.Roulette_SNN_BATTER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterRareCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNRarePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNLegendPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNElitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNBlackPlayer, true, param.posType);
			
			break;
			
		case eRouletteType.Roulette_RARE_PITCHER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherNormalCardsListForFusion[(int)rouletteLeague],
			                               quota.normal, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherSpecialCardsListForFusion[(int)rouletteLeague],
			                               quota.specialPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherRareCardsListForFusion[(int)rouletteLeague],
			                               quota.rarePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.elitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.blackPlayer, true, param.posType);
			
			break;
			
		case eRouletteType.Roulette_SNN_PITCHER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherRareCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNRarePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNLegendPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNElitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.SNNBlackPlayer, true, param.posType);
			
			break;
			
		// Legend cards are taken in list order (isRand false), then elite and black at random:
		// 22+2+2.
		case eRouletteType.Roulette_LEGEND_PITCHER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveLegendPlayer, false, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveElitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveBlackPlayer, true, param.posType);
			
			break;
			
		case eRouletteType.Roulette_LEGEND_BATTER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterLegendCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveLegendPlayer, false, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveElitePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.legendPreserveBlackPlayer, true, param.posType);
			
			break;
			
		// Elite preserve: up to 24 elite cards in order, then 2 black at random.
		case eRouletteType.Roulette_ELITE_PITCHER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[(int)rouletteLeague], 
			                               quota.elitePreserveElitePlayer, false, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.elitePreserveBlackPlayer, true, param.posType);
			
			break;
			
		case eRouletteType.Roulette_ELITE_BATTER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague], 
			                               quota.elitePreserveElitePlayer, false, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.elitePreserveBlackPlayer, true, param.posType);
			
			break;
			
		// Black preserve: up to 24 black cards in list order.
		case eRouletteType.Roulette_BLACK_PITCHER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.pitcherBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.blackPreserveBlackPlayer, false, param.posType);
			break;

		case eRouletteType.Roulette_BLACK_BATTER:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.blackPreserveBlackPlayer, false, param.posType);
			break;
		// Combines elite lists at fixed indices, 1 or on Taiwan 3, plus 2, whatever the roulette
		// league.
		case eRouletteType.Roulette_ELITE_ALL:
			{
				List<int> eliteList = new List<int>();
				
				if(AppManager.IsTaiwan == false){
					eliteList.AddRange(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[1]);
					eliteList.AddRange(UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[1]);
				}else{
					eliteList.AddRange(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[3]);
					eliteList.AddRange(UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[3]);
				}

				eliteList.AddRange(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[2]);
				eliteList.AddRange(UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[2]);
				
				this.MakeRouletteFillFakeCardsImpl(destList,eliteList , 
				                               quota.elitePreserveElitePlayer, true, param.posType);
				break;
			}
		// Both changeable types share one pool of batter then pitcher cards from param.league2.
		case eRouletteType.Roulette_CHANGEABLE_PITCHER:
		case eRouletteType.Roulette_CHANGEABLE_BATTER:
			{
				List<int> eliteList = new List<int>();
				eliteList.AddRange(UnitySingleton<TableManager>.Instance.batterChangeableCardsListForFusion[(int)param.league2]);
				eliteList.AddRange(UnitySingleton<TableManager>.Instance.pitcherChangeableCardsListForFusion[(int)param.league2]);
				
				this.MakeRouletteFillFakeCardsImpl(destList, eliteList, 
				                               quota.changeablePreserveChangeablePlayer, true, param.posType);
				break;
			}
		// Reached by the staff types and any other unmatched type; it fills from batter normal,
		// special, rare, elite and black lists, with elite and black taken in order.
		default:
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterNormalCardsListForFusion[(int)rouletteLeague],
			                               quota.normal, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterSpecialCardsListForFusion[(int)rouletteLeague],
			                               quota.specialPlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterRareCardsListForFusion[(int)rouletteLeague],
			                               quota.rarePlayer, true, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterEliteCardsListForFusion[(int)rouletteLeague],
			                               quota.elitePlayer, false, param.posType);
			this.MakeRouletteFillFakeCardsImpl(destList, UnitySingleton<TableManager>.Instance.batterBlackCardsListForFusion[(int)rouletteLeague],
			                               quota.blackPlayer, false, param.posType);

			break;
		}
	}


	/// <summary>
	/// Per-grade decoy counts for each fill call; the result card is counted out by
	/// MakeRouletteGetQuota.
	/// </summary>
	struct FusionRouletteQuota
	{
		public int normal;
		public int specialStaff;
		public int specialPlayer;
		public int rareStaff;
		public int rarePlayer;
		public int eliteStaff;
		public int elitePlayer;
		public int legendPlayer;
		public int blackPlayer;
		public int SNNRareStaff;
		public int SNNRarePlayer;
		public int SNNEliteStaff;
		public int SNNElitePlayer;
		public int SNNLegendPlayer;
		public int SNNBlackPlayer;
		public int legendPreserveLegendPlayer;
		public int legendPreserveElitePlayer;
		public int legendPreserveBlackPlayer;
		public int elitePreserveElitePlayer;
		public int elitePreserveBlackPlayer;
		public int blackPreserveBlackPlayer;
		public int changeablePreserveChangeablePlayer;
	}

	/// <summary>
	/// 룰렛에 값을 채우기 전에 각 돌림판에 들어갈 등급별 카드 수를 정함.
	/// </summary>
	private FusionRouletteQuota MakeRouletteGetQuota(eRouletteType rouletteType, MaGuPacketLib.Enum.eCardGrade cardGrade, 
	                                                     MaGuPacketLib.Enum.eCardType cardType, FusionRouletteParameter param)
	{
		FusionRouletteQuota quota;
		// Normal count equals LIMIT_CARD_COUNT, 10.
		quota.normal = LIMIT_CARD_COUNT;
		quota.specialStaff = 0;
		quota.specialPlayer = 6;

		quota.rareStaff = 0;
		quota.rarePlayer = 4;

		quota.eliteStaff = 0;
		quota.elitePlayer = 2;

		quota.legendPlayer = 2;
		quota.blackPlayer = 2;


		// S N N 
		quota.SNNRareStaff = 0;
		// SNN totals 20+2+2+2 = 26.
		quota.SNNRarePlayer = 20;

		quota.SNNEliteStaff = 0;
		quota.SNNElitePlayer = 2;

		quota.SNNLegendPlayer = 2;
		quota.SNNBlackPlayer = 2;

		// 보존...
		quota.legendPreserveLegendPlayer = 22;
		quota.legendPreserveElitePlayer = 2;
		quota.legendPreserveBlackPlayer = 2;

		// Elite preserve totals 24+2 = 26.
		quota.elitePreserveElitePlayer = MAX_ROULETTE_CARD_COUNT;
		quota.elitePreserveBlackPlayer = 2;


		quota.blackPreserveBlackPlayer = MAX_ROULETTE_CARD_COUNT;
		quota.changeablePreserveChangeablePlayer = MAX_ROULETTE_CARD_COUNT;


		// 젬 값이 더해지는 부분..
		if (param.useGem)
		{
			// Gem bonuses only shift one normal slot to a higher grade in the rare roulettes, so
			// the total stays the same.
			switch (rouletteType)
			{
			case eRouletteType.Roulette_RARE_PITCHER:
			case eRouletteType.Roulette_RARE_BATTER:
				// gemBonusCardGrade 2 rare, 3 legend, 4 elite, 5 black; other values change
				// nothing.
				if (param.gemBonusCardGrade == 2)
				{
						quota.rarePlayer++;
						quota.normal--;
				}

				if (param.gemBonusCardGrade == 3)
				{
						quota.legendPlayer++;
						quota.normal--;
				}
				if (param.gemBonusCardGrade == 4)
				{
						quota.elitePlayer++;
						quota.normal--;
				}
				if (param.gemBonusCardGrade == 5)
				{
						quota.blackPlayer++;
						quota.normal--;
				}
				break;
			}
		}

		// 결과 카드 등급만큼 빼줌.
		switch (cardGrade)
		{
		// One slot of the result's grade is removed from every quota that includes that grade.
		// E.g. a rare player result in an SNN roulette: 19+2+2+2 = 25 decoys plus the result, 26
		// in all.
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_NORMAL:
			quota.normal--;
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_SPECIAL:
			// Coach-type results reduce the staff fields instead of the player ones.
			if (cardType == MaGuPacketLib.Enum.eCardType.CardType_COACH)
			{
				quota.specialStaff--;
			}
			else
			{
				quota.specialPlayer--;
			}
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE:
			if (cardType == MaGuPacketLib.Enum.eCardType.CardType_COACH)
			{
				quota.rareStaff--;
				quota.SNNRareStaff--;
			}
			else
			{
				quota.SNNRarePlayer--;
				quota.rarePlayer--;
			}
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE:
			if (cardType == MaGuPacketLib.Enum.eCardType.CardType_COACH)
			{
				quota.eliteStaff--;
				quota.SNNEliteStaff--;
			}
			else
			{
				quota.elitePlayer--;
				quota.SNNElitePlayer--;
				quota.legendPreserveElitePlayer--;
				quota.elitePreserveElitePlayer--;
			}
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_LEGEND:
			quota.legendPlayer--;
			quota.SNNLegendPlayer--;
			quota.legendPreserveLegendPlayer--;
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_BLACK:
			quota.blackPlayer--;
			quota.SNNBlackPlayer--;
			quota.legendPreserveBlackPlayer--;
			quota.elitePreserveBlackPlayer--;
			// E.g. black preserve with a black result: 23 decoys plus the result, 24 =
			// MAX_ROULETTE_CARD_COUNT.
			quota.blackPreserveBlackPlayer--;
			break;
		case MaGuPacketLib.Enum.eCardGrade.CardGrade_CHANGEABLE:
			quota.changeablePreserveChangeablePlayer--;
			break;
		}
		
		// The struct is returned by value; every field gets a value above.
		return quota;
	}


	// 채운 카드도 검증을 해서 표시..
	private void MakeRouletteFillFakeCardsImpl(List<KeyValuePair<int, bool>> destList, 
		List<int> sourceList, 
		int needCount, 
		bool isRand, 
		FusionUtil.eFusionPositionType positionType)
	{

		// Next position for the in-order fill; it only moves forward.
		int tempArrayIndex = 0;

		// 뿌리려는 카드를 가져와서 이미 들어간 카드와 같은 카드가 있으면 그것을 넣지 않음..
		int failCount = 0;
		// Each slot is one added card; a rejected card repeats the slot with i--.
		for (int i = 0; i < needCount; ++i)
		{
			int cardIndex = 0;

			if (isRand)
			{
				// Random draws can pick the same list entry again; duplicates are caught below.
				cardIndex = this.GetCardIndex(sourceList, UnityEngine.Random.Range(0, sourceList.Count), positionType);
			}
			else
			{
				cardIndex = this.GetCardIndex(sourceList, tempArrayIndex++, positionType);
				// A zero index means the in-order fill ran past the list end or hit a card with no
				// info, and the fill stops short.
				if (cardIndex == 0)
				{
					return;
				}
			}
			
			// 겹치지 않도록 예외 처리 
			if (this.HasOverlapCard(destList, cardIndex))
			{
				// Random fills redraw at most sourceList.Count + 1 times in total; the next
				// duplicate ends the fill with fewer cards than needCount.
				if (isRand)
				{
					if (sourceList.Count >= failCount)
					{
						failCount++;
						i--;
					}
					else
					{
						return;
					}
				}
				else
				{
					// In order, the repeat moves to the next entry because tempArrayIndex already
					// advanced.
					i--;
				}
			}
			else
			{
				// Decoys always carry false, so MakeRoulette finds only the result as true.
				destList.Add(new KeyValuePair<int, bool>(cardIndex, false));
			}
		}
	}

	// 겹치는 카드 있는지 체크
	private bool HasOverlapCard(List<KeyValuePair<int, bool>> cardList, int cardIndex)
	{
		// A card with no table info is never treated as a duplicate.
		PlayerCardInfo cardInfo_source = UnitySingleton<TableManager>.Instance.GetCardInfo(cardIndex);
		
		if (cardInfo_source == null)
		{
			return false;
		}


		// Entries without table info are skipped.
		for (int i = 0; i < cardList.Count; ++i)
		{
			PlayerCardInfo cardInfo_dest = UnitySingleton<TableManager>.Instance.GetCardInfo(cardList[i].Key);

			if (cardInfo_dest == null)
			{
				continue;
			}
				
			
			// The same index anywhere in the list is a duplicate.
			if (cardInfo_dest.basic.index == cardIndex)
			{// 카드 인덱스가 같으면 true
				return true;
			}
			else if (TableManager.IsEliteCard(cardInfo_dest.basic.lv))// 엘리트이면서
			{
				// This test uses the lv of the card already in the list, so only elite entries in
				// the list trigger it.
				if (cardInfo_dest.basic.sindex == cardInfo_source.basic.sindex &&// 선수가 같고
				    cardInfo_dest.basic.year == cardInfo_source.basic.year &&// 시즌이 같고
				    cardInfo_dest.basic.teamIndex == cardInfo_source.basic.teamIndex)// 팀이 같으면
				{
					return true;
				}
			}
		}

		return false;
	}

	// 선수 포지션을 검사해서 카드를 가져오도록 수정.
	private int GetCardIndex(List<int> sourceList, int arrayIndex, FusionUtil.eFusionPositionType positionType)
	{
		// An index past the end gives 0, which stops the in-order fill.
		if (sourceList.Count <= arrayIndex)
		{
			return 0;
		}

		PlayerCardInfo cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(sourceList[arrayIndex]);

		if (cardInfo == null)
		{
			return 0;
		}

		// For infielder, outfielder, starter and reliever types a card with an excluded position
		// is replaced by the next allowed card; other position types take the entry as is.
		switch (positionType)
		{
		case FusionUtil.eFusionPositionType.PositionType_InFielder:
			// Positions 7, 8 and 9 are excluded for PositionType_InFielder.
			if (cardInfo.basic.position == 7 || cardInfo.basic.position == 8 || cardInfo.basic.position == 9)
			{
				// Scans forward from arrayIndex and wraps, checking each entry once; e.g. 5
				// entries from 3 check 3, 4, 0, 1, 2.
				int tempArrayIndex = arrayIndex;
			
				while(true)
				{
					tempArrayIndex %= sourceList.Count;

					cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(sourceList[tempArrayIndex]);

					if (cardInfo != null && cardInfo.basic.position != 7 && cardInfo.basic.position != 8 && cardInfo.basic.position != 9)
					{
						return sourceList[tempArrayIndex];
					}

					// Stops before returning to the start; when no entry qualifies, the original
					// entry is returned below.
					if ((tempArrayIndex + 1) % sourceList.Count == arrayIndex)
					{
						break;
					}

					tempArrayIndex++;
				}
			}
			break;

		case FusionUtil.eFusionPositionType.PositionType_OutFielder:
			// Positions 2 to 6 are excluded for PositionType_OutFielder, with the same scan.
			if (cardInfo.basic.position == 2 || cardInfo.basic.position == 3 || cardInfo.basic.position == 4 ||
			    cardInfo.basic.position == 5 || cardInfo.basic.position == 6)
			{
				int tempArrayIndex = arrayIndex;

				while(true)
				{
					tempArrayIndex %= sourceList.Count;
					
					cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(sourceList[tempArrayIndex]);
					
					if (cardInfo != null && cardInfo.basic.position != 2 && cardInfo.basic.position != 3 && cardInfo.basic.position != 4 &&
					    cardInfo.basic.position != 5 && cardInfo.basic.position != 6)
					{
						return sourceList[tempArrayIndex];
					}

					if ((tempArrayIndex + 1) % sourceList.Count == arrayIndex)
					{
						break;
					}
					
					tempArrayIndex++;
				}
			}
			break;

		case FusionUtil.eFusionPositionType.PositionType_StartPitcher:
			// Positions 11 and 12 are excluded for PositionType_StartPitcher.
			if (cardInfo.basic.position == 11 || cardInfo.basic.position == 12)
			{
				int tempArrayIndex = arrayIndex;
				
				while(true)
				{
					tempArrayIndex %= sourceList.Count;
					
					cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(sourceList[tempArrayIndex]);
					
					if (cardInfo != null && cardInfo.basic.position != 11 && cardInfo.basic.position != 12)
					{
						return sourceList[tempArrayIndex];
					}

					if ((tempArrayIndex + 1) % sourceList.Count == arrayIndex)
					{
						break;
					}
					
					tempArrayIndex++;
				}
			}
			break;

		case FusionUtil.eFusionPositionType.PositionType_ReliefPitcher:
			// Position 10 is excluded for PositionType_ReliefPitcher.
			if (cardInfo.basic.position == 10)
			{
				int tempArrayIndex = arrayIndex;
				
				while(true)
				{
					tempArrayIndex %= sourceList.Count;
					
					cardInfo = UnitySingleton<TableManager>.Instance.GetCardInfo(sourceList[tempArrayIndex]);
					
					if (cardInfo != null && cardInfo.basic.position != 10)
					{
						return sourceList[tempArrayIndex];
					}

					if ((tempArrayIndex + 1) % sourceList.Count == arrayIndex)
					{
						break;
					}
					
					tempArrayIndex++;
				}
			}
			break;
		}

		// Reached when no filter applies or the scan found no allowed card.
		return sourceList[arrayIndex];
	}
}
