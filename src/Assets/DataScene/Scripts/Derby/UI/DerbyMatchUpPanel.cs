/*
 * Runs a pitcher roulette for a derby match. InitPanel runs once and builds the batter and pitcher
 * cards, two rows of 30 rolling cards and three effects. ShowMatchUpPanel picks the row for the
 * given grade and springs the scroll view toward a target card. While _isShowScroll is set, Update
 * moves each passed card one row length to the right and keeps only five cards active. When the
 * spring finishes, PitcherSelected plays the end effect; a second later the roulette is hidden and
 * the pitcher card and OK button are shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MaGuPacketLib.Enum;

/// <summary>
/// Derby match up panel.
/// </summary>
public class DerbyMatchUpPanel : UnityBehaviour {


        /// <summary>
        /// Row layout: card i sits at x = _startX + _gapX * i, so the 30 cards span x from 0 to
        /// 4060.
        /// </summary>
        private const float _startX = 0;    //기본 오리지널 카드 위치
        private const float _startY = 0;
        private const float _gapX = 140;    //기본 카드 x, y gap
        /// <summary>
        /// The low row gets 0 + 26 + 4 = 30 cards from _nSpecial + _nRare + _nLegend, and the high
        /// row gets two elite draws of _nElite, 15 + 15 = 30. Both totals must equal
        /// _totalScrollCardCount, because CreateScrollCard reads index i of each list for every i
        /// below it.
        /// </summary>
        private const int _nSpecial = 0;    //스페셜 몇장
        private const int _nLegend = 4;     //레전드 몇장
        private const int _nRare = 26;      //레어 몇장
        private const int _nElite = 15;     //엘리트 몇장
        private const int _totalScrollCardCount = 30;   //롤링 카드 총 장수

        public DerbyUIRoot derbyUIRoot_;
        public Transform batterCardParent_;
        public Transform pitcherCardParent_;
        public Transform lowScrollCardParent_;
        public Transform highScrollCardParent_;
        public GameObject scrollViewObject_;
        public GameObject okBtn_;
        public UILabel[] lableDescriptions;

        private GameObject _effRoulette;          //롤렛 이펙
        private GameObject _effRouletteFast;      //롤렛 이펙
        private GameObject _effRouletteEnd;       //게임 시작 이펙

        /// <summary>
        /// The low arrays hold the row used for the rare grade and the high arrays the row for any
        /// other grade. InitMatchUpPanel points the pointer arrays at one of them, and Update moves
        /// and toggles only those.
        /// </summary>
        private CardObjectBase[] _lowCardClass;
        private CardObjectBase[] _highCardClass;
        private CardObjectBase[] _pointerCardClass;

        private GameObject[] _lowCardObj;
        private GameObject[] _highCardObj;
        private GameObject[] _pointerCardObj;

        private Transform[] _lowCardTran;
        private Transform[] _highCardTran;
        private Transform[] _pointerCardTran;

        private CardObjectBase _batterCardClass;
        private CardObjectBase _pitcherCardClass;
        /// <summary>
        /// Card indexes shown on each row, one per slot, rebuilt by MakeRoulettePitcherIndexList.
        /// </summary>
        private List<int> _lowCardIndexList = new List<int>();
        private List<int> _highCardIndexList = new List<int>();

        /// <summary>
        /// _ratio sets where the fast line effect is cut: with 0.9, the cut-off distance is a tenth
        /// of the target's distance from the start.
        /// </summary>
        private float _ratio = 0.9f;
        private Vector3 _cardScale = new Vector3(1.4f, 1.4f, 1.0f);

        public UIPanel scrollViewPanel_;
        public Transform scrollViewTran_;

        private Vector3 _realTargetPos = Vector3.zero;
        private GameObject _cardPrefab;

        private float _effFastOffRatio;                         //스프링 패널 쫑나고 목표지점 정착하기 직전에 Line 이펙 끄기 위한 비율         

        /// <summary>
        /// Card indexes of the two real pitchers, read from game info pitcherCard and pitcherCard2,
        /// followed by the slots where each was placed in its index list.
        /// </summary>
        private int _lowPitcherIndex;
        private int _highPitcherIndex;
        private int _lowRealTargetIndex;
        private int _highRealTargetIndex;
        private bool _isShowScroll;
        /// <summary>
        /// Starts at -1 so that the first Update after ShowMatchUpPanel, where the pass count is 0,
        /// still sees a change and sets which cards are shown.
        /// </summary>
        private int _prePassCount = -1;
        private int _curPassCount = 0;
        private int _realPassIndex;

        /// <summary>
        /// Set in InitPanel to one full row length, 140 * 30 = 4200 on x.
        /// </summary>
        private Vector3 _halfPos = Vector3.zero;                  //ScrollView 중간 위치
        private Vector3[] _originalPos;

        private float _scrollSpeed = 4.0f;                        //롤렛 스크롤 스피드
        private List<int> _scrollCardOnIndex = new List<int>();

        public void OnDestroy() {

            derbyUIRoot_ = null;
        }

        /// <summary>
        /// Stops the roulette work in Update while the panel is hidden; ShowMatchUpPanel turns it
        /// back on.
        /// </summary>
        public void OnDisable() {
       
            _isShowScroll = false;
        }

        /// <summary>
        /// Inits the panel.
        /// </summary>
        public void InitPanel() {

            gameObject.SetActive(true);

            // Must run before ShowMatchUpPanel, which uses the cached transform and panel and the
            // cards and effects built here.
            scrollViewTran_ = scrollViewObject_.transform;
            scrollViewPanel_ = scrollViewObject_.GetComponent<UIPanel>();
            _halfPos = new Vector3(_gapX * _totalScrollCardCount, 0, 0);

            //매치카드 생성
            this.CreateMatchCard();
            //레어, 엘리트 생성
            this.CreateScrollCard();
            //롤렛 이펙 로드
            LoadEffect();
        }

        public void Update() {
            
            if (_isShowScroll) {
                 // Counts the card widths the scroll view has moved; the spring moves it toward a
                 // negative x, hence Abs. Example: at x = -1500 the count is 1500 / 140 = 10.7,
                 // truncated to 10.
                 _curPassCount = (int)Mathf.Abs(scrollViewTran_.localPosition.x / _gapX);
                                  //ScrollView 이동                  //한장 카드 사이즈

                if (_curPassCount > _prePassCount) {

                    // Each passed card still in its first-row spot moves one row length right, so
                    // the row seems endless. The x check keeps a card from being moved twice.
                    for (int j = 0; j < _curPassCount && j < _totalScrollCardCount; ++j ) {

                        if (_pointerCardTran[j].localPosition.x < _halfPos.x)                  
                            _pointerCardTran[j].localPosition = _originalPos[j] + _halfPos;
                    }

                    _scrollCardOnIndex.Clear();
                    // Slot at the left edge of the view within the row. Example: 39 passes gives
                    // 39 % 30 = 9, so slots 9 to 13 stay active; at 28 the set wraps to 28, 29, 0,
                    // 1, 2.
                    _realPassIndex = _curPassCount % _totalScrollCardCount;

                    for (int i = 0; i < 5; ++i)                                                  //ScrollView 긴 사이즈띄울 카드 갯수
                        _scrollCardOnIndex.Add((_realPassIndex + i) % _totalScrollCardCount);

                    for (int i = 0; i < _totalScrollCardCount; ++i) {
                    
                        if (_scrollCardOnIndex.Contains(i)) {
                            
                            _pointerCardObj[i].SetActive(true);                             //보여줄 카드 켜주고
                        }
                        else {
                            
                            _pointerCardObj[i].SetActive(false);                            //나머지는 꺼주고
                        }
                    }

                    // Saved so that the work above runs only when a new card is passed.
                    _prePassCount = _curPassCount;
                }
            }

            //목표 지점에 다 왔을 때, 롤렛의 이펙 직선을 끈다.
            if (_isShowScroll && true == _effRouletteFast.activeInHierarchy) {

                // Squared distance from the spring's end point -_realTargetPos, compared with the
                // squared cut-off set in InitMatchUpPanel.
                if (Mathf.Abs((scrollViewTran_.localPosition - -_realTargetPos).sqrMagnitude) <= _effFastOffRatio) {

                    _effRouletteFast.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Shows the match up panel.
        /// </summary>
        public void ShowMatchUpPanel(eCardGrade pitcherGrade) {

            // The pass counters are reset because InitMatchUpPanel puts the scroll view back at
            // zero.
            _isShowScroll = true;
            _curPassCount = 0;
            _prePassCount = -1;
            InitMatchUpPanel(pitcherGrade);

            // In free play, description labels 1 and 2 get the free-play strings; otherwise they
            // keep their current text.
            if (UnitySingleton<DerbyDataManager>.Instance.IsFreePlay) {

                lableDescriptions[1].text = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_FREE_DESC_1", StringManager.Category.Default);
                lableDescriptions[2].text = UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_FREE_DESC_2", StringManager.Category.Default);
            }
        }

        /// <summary>
        /// Makes the roulette pitcher index list.
        /// </summary>
        private void MakeRoulettePitcherIndexList() {

            //레어나 엘리트 리스트를 만들고
            MakeFakeCardList();

            // Random.Range with ints excludes the upper bound, so with 30 entries the slot is 1 to
            // 28, never the first or last. InitMatchUpPanel relies on slot - 1 being a valid card.
            // The drawn card in that slot is overwritten by the real pitcher.
            _lowRealTargetIndex = Random.Range(1, _lowCardIndexList.Count - 1);     //실제 타겟 카드 결정
            _lowCardIndexList[_lowRealTargetIndex] = _lowPitcherIndex;              //실제 타겟을 집어 넣어준다.

            _highRealTargetIndex = Random.Range(1, _highCardIndexList.Count - 1);   //실제 타겟 카드 결정
            _highCardIndexList[_highRealTargetIndex] = _highPitcherIndex;           //실제 타겟을 집어 넣어준다.
        }

        /// <summary>
        /// Makes the fake card list.
        /// </summary>
        private void MakeFakeCardList() {

            // Both lists are cleared so a rebuild does not grow them past 30 entries.
            _lowCardIndexList.Clear();
            _highCardIndexList.Clear();

            // The high row draws 15 cards from one elite list chosen by region: entry 1, or entry
            // 3 when AppManager.IsTaiwan. It then draws 15 more from entry 2.
            if (!AppManager.IsTaiwan) {            
                this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[1], _highCardIndexList, _nElite, true);    
            } else {
                this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[3], _highCardIndexList, _nElite, true);    
            }

            this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.pitcherEliteCardsListForFusion[2], _highCardIndexList, _nElite, true);    

            //Special
            this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.derbyPitcherSpecialCardsList, _lowCardIndexList, _nSpecial, true);          //랜덤 순서로 섞어준다.

            //Rare
            this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.derbyPitcherRareCardsList, _lowCardIndexList, _nRare, true);              //랜덤 순서로 섞어준다.

            //Legend
            this.FillFakeCardsImpl(UnitySingleton<TableManager>.Instance.derbyPitcherLegendCardsList, _lowCardIndexList, _nLegend, true);           //랜덤 순서로 섞어준다.
        }

        /// <summary>
        /// Fills the fake cards impl.
        /// </summary>
        /// <param name="sourceList">Source list.</param>
        /// <param name="originalList">Original list.</param>
        /// <param name="needCount">Need count.</param>
        /// <param name="isRand">If set to <c>true</c> is rand.</param>
        private void FillFakeCardsImpl(List<int> sourceList, List<int> originalList, int needCount, bool isRand = true) {
       
            // Precondition: sourceList must hold at least needCount values not yet in
            // originalList, or the random loop keeps drawing. With needCount 0, as for special
            // cards, nothing is added.
            int rand = 0;
     
            //容易出问题的逻辑：一定需要源始卡片列表
            for (int i = 0; i < needCount; ++i) {

                if (isRand) {

                    // Redraws until a value not yet in originalList comes up, so each pass adds
                    // exactly one new value and no drawn index appears twice in a row.
                    while (true) {

                        rand = sourceList[Random.Range(0, sourceList.Count)];

                        if (!originalList.Contains(rand)) {     //중복 안되게 원하는 개수만큼 넣어줌

                            originalList.Add(rand);
                            break;
                        }
                    }               
                }
                else {                                          //Special처리

                    // Without randomness, the first needCount entries are copied in order,
                    // stopping early if sourceList is shorter.
                    if (i < sourceList.Count)
                        originalList.Add(sourceList[i]);
                    else
                        break;                

                    continue;
                }
            }
        }
            
        /// <summary>
        /// Pitcher selected
        /// </summary>
        private void PitcherSelected() {

            // The fast line may already be off here if Update reached the cut-off distance.
            if (_effRouletteFast.activeSelf)
                _effRouletteFast.SetActive(false);

            _effRouletteEnd.SetActive(true);
            // The coroutine is started by name, so its method must keep the name
            // PitcherSelectDelay.
            StartCoroutine("PitcherSelectDelay");

            UnitySingleton<DerbySoundManager>.Instance.PitcherSelectSound();
        }
        
        private IEnumerator PitcherSelectDelay() {

            //이펙이 끝난 후 사라지게
            yield return new WaitForSeconds(1.0f);
            // The wait lets the end effect play before the roulette is hidden and the pitcher
            // card, hidden during the spin, is shown with the OK button.
            scrollViewObject_.SetActive(false);
                                         
            _pitcherCardClass.gameObject.SetActive(true);
            okBtn_.SetActive(true);
        }
        
        /// <summary>
        /// Sets the play card index.
        /// </summary>
        /// <param name="batterIndex">Batter index.</param>
        /// <param name="pitcherIndex">Pitcher index.</param>
        private void SetPlayCardIndex(int batterIndex, ulong batterUID, int pitcherIndex) {

            // The batter card is set by slot index and the pitcher card by card index; each step
            // is skipped if CreateMatchCard has not made that card.
            if (_batterCardClass != null) {

                _batterCardClass.gameObject.SetActive(true);
                _batterCardClass.SlotIndex = batterIndex;
            }

            if (_pitcherCardClass != null) {

                _pitcherCardClass.gameObject.SetActive(true);
                _pitcherCardClass.CardIndex = pitcherIndex;
            }
        }

        /// <summary>
        /// Inits the match up panel.
        /// </summary>
        /// <param name="pitcherGrade">Pitcher grade.</param>
        private void InitMatchUpPanel(eCardGrade pitcherGrade) {
            
            _pointerCardClass = null;
            _pointerCardTran = null;

            okBtn_.SetActive(false);
        
            scrollViewObject_.SetActive(true);
            // The scroll view and its clip offset go back to zero so that each spin starts from
            // the first card.
            scrollViewTran_.localPosition = Vector3.zero;
            scrollViewPanel_.clipOffset = Vector2.zero;

            if (pitcherGrade == eCardGrade.CardGrade_RARE) {

                SetPlayCardIndex(
                    UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.slotIdx,
                    UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.uniqueId,
                    _lowPitcherIndex
                );

                // The stop point is the card one slot before the real pitcher's slot, plus one row
                // length, so it lands in the wrapped second row. Example: slot 10 gives card 9 at
                // x 1260; adding 4200 gives 5460, and the view springs to -5460.
                _realTargetPos = _lowCardClass[_lowRealTargetIndex - 1].transform.localPosition;        //돌리고 멈출 곳
                _realTargetPos += _halfPos;                                                              //중간으로 이동시켜주고

                // (T - 0.9T) squared is 0.01 times the squared length of T. For T = 5460 that is
                // 546 squared = 298116, so the fast line turns off within 546 units of the stop.
                _effFastOffRatio = Mathf.Abs((_realTargetPos - (_realTargetPos * _ratio)).sqrMagnitude);   
                _pointerCardClass = _lowCardClass;
                _pointerCardTran = _lowCardTran;
                _pointerCardObj = _lowCardObj;
            }
            else {

                SetPlayCardIndex(
                    UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.slotIdx,
                    UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.uniqueId,
                    _highPitcherIndex
                );

                // Same derivation as for the low row, using the high row's target slot.
                _realTargetPos = _highCardClass[_highRealTargetIndex - 1].transform.localPosition;      //돌리고 멈출 곳
                _realTargetPos += _halfPos;                                                              //중간으로 이동시켜주고

                _effFastOffRatio = Mathf.Abs((_realTargetPos - (_realTargetPos * _ratio)).sqrMagnitude);  
                _pointerCardClass = _highCardClass;
                _pointerCardTran = _highCardTran;
                _pointerCardObj = _highCardObj;
            }

            if (_batterCardClass != null) {

                _batterCardClass.gameObject.SetActive(true);
            }

            if (_pitcherCardClass != null) {

                _pitcherCardClass.gameObject.SetActive(false);                                          //여기서는 투수 카드를 보여주면 안돼
            }

            SwitchRoulletGrade(pitcherGrade);

            _effRoulette.SetActive(true);
            _effRouletteFast.SetActive(true);
            _effRouletteEnd.SetActive(false);

            // Starts the spin toward the negative target at _scrollSpeed, with PitcherSelected
            // passed as the method to call when it finishes.
            SpringPanel.Begin(scrollViewObject_, -_realTargetPos, _scrollSpeed, this.PitcherSelected, true);    //brakes

            UnitySingleton<DerbySoundManager>.Instance.RulletSound();
        }

        private void SwitchRoulletGrade(eCardGrade grade) {
        
            // Only the row for this grade stays active: rare shows the low row, any other grade
            // the high row.
            bool isLoad = (grade == eCardGrade.CardGrade_RARE);

            lowScrollCardParent_.gameObject.SetActive(isLoad);
            highScrollCardParent_.gameObject.SetActive(!isLoad);
        }

        private void LoadEffect() {

            GameObject tempObj = null;

            // Each of the three effects is instantiated under pitcherCardParent_ with a reset
            // local transform. Each stays inactive until InitMatchUpPanel switches it on.
            tempObj = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/InGame_Card_Fusion_EF");
            _effRoulette = Instantiate(tempObj) as GameObject;
            _effRoulette.transform.parent = pitcherCardParent_;
            _effRoulette.transform.localPosition = Vector3.zero;
            _effRoulette.transform.localRotation = Quaternion.identity;
            _effRoulette.transform.localScale = Vector3.one;

            tempObj = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/InGame_Card_Fusion_EF_FastLine");
            _effRouletteFast = Instantiate(tempObj) as GameObject;
            _effRouletteFast.transform.parent = pitcherCardParent_;
            _effRouletteFast.transform.localPosition = Vector3.zero;
            _effRouletteFast.transform.localRotation = Quaternion.identity;
            _effRouletteFast.transform.localScale = Vector3.one;

            tempObj = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/InGame_Card_Fusion_End_EF");
            _effRouletteEnd = Instantiate(tempObj) as GameObject;
            _effRouletteEnd.transform.parent = pitcherCardParent_;
            _effRouletteEnd.transform.localPosition = Vector3.zero;
            _effRouletteEnd.transform.localRotation = Quaternion.identity;
            _effRouletteEnd.transform.localScale = Vector3.one;

            _effRoulette.SetActive(false);        
            _effRouletteFast.SetActive(false);
            _effRouletteEnd.SetActive(false);
        }

        private void CreateScrollCard() {

            // Each card is a CardBase instance holding a CardObjectBase, scaled by _cardScale and
            // placed at its _originalPos.
            _cardPrefab = ResourceLoader.Load<GameObject>("Prefab/CommonUI/CardBase");

            GameObject tempObj = null;
            Transform tempTran = null;

            _lowCardClass = new CardObjectBase[_totalScrollCardCount];
            _highCardClass = new CardObjectBase[_totalScrollCardCount];
            _originalPos = new Vector3[_totalScrollCardCount];

            _lowCardTran = new Transform[_totalScrollCardCount];
            _highCardTran = new Transform[_totalScrollCardCount];
            
            _lowCardObj = new GameObject[_totalScrollCardCount];
            _highCardObj = new GameObject[_totalScrollCardCount];
                   
            //레어 롤링 롤렛 카드 셋팅
            for (int i = 0; i < _totalScrollCardCount; ++i) {
                
                // Stored so that Update and RepositionScrollCard can compute wrapped and reset
                // positions from the first-row spot.
                _originalPos[i] = new Vector3(_startX + (_gapX * i), _startY, 0);

                tempObj = Instantiate(_cardPrefab) as GameObject;
                _lowCardObj[i] = tempObj;
                _lowCardTran[i] = tempObj.transform;

                _lowCardTran[i].parent = lowScrollCardParent_;
                _lowCardTran[i].localPosition = _originalPos[i];
                _lowCardTran[i].localRotation = Quaternion.identity;
                _lowCardTran[i].localScale = _cardScale;        
                _lowCardClass[i] = tempObj.GetComponent<CardObjectBase>();
            }

            //엘리트 롤링 롤렛 카드 셋팅
            for (int i = 0; i < _totalScrollCardCount; ++i) {                
                
                tempObj= Instantiate(_cardPrefab) as GameObject;
                _highCardObj[i] = tempObj;
                _highCardTran[i] = tempObj.transform;

                _highCardTran[i].parent = highScrollCardParent_;
                _highCardTran[i].localPosition = _originalPos[i];
                _highCardTran[i].localRotation = Quaternion.identity;
                _highCardTran[i].localScale = _cardScale;       //scale setting
                _highCardClass[i] = tempObj.GetComponent<CardObjectBase>();
            }
         
            // The real pitchers are read here, so game info must already hold both pitcher cards
            // when InitPanel runs.
            _lowPitcherIndex = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard.basic.index;
            _highPitcherIndex = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard2.basic.index;

            this.MakeRoulettePitcherIndexList();

            for (int i = 0; i < _totalScrollCardCount; ++i) {
 
                _lowCardClass[i].gameObject.SetActive(true);
                _lowCardClass[i].CardIndex = _lowCardIndexList[i];

                _highCardClass[i].gameObject.SetActive(true);
                _highCardClass[i].CardIndex = _highCardIndexList[i];
            }
        }

        private void RepositionScrollCard() {
        
            for (int i = 0; i < _totalScrollCardCount; ++i) {
                // Moves every card in both rows back to its first-row spot, undoing the wrap done
                // in Update.
                _lowCardClass[i].transform.localPosition = _originalPos[i];
                _highCardClass[i].transform.localPosition = _originalPos[i];
            }
        }

        private void CreateMatchCard() {

            // Both match cards are instances of the same object from derbyUIRoot_. The parent
            // transforms carry the 1.4 scale, while the cards keep scale one.
            GameObject tempObj = derbyUIRoot_.GetCardObjectBase;
            GameObject instObj = null;

            instObj = Instantiate(tempObj) as GameObject;
            instObj.transform.parent = batterCardParent_;
            instObj.transform.localPosition = Vector3.zero;
            instObj.transform.localRotation = Quaternion.identity;
            instObj.transform.localScale = Vector3.one;
            batterCardParent_.localScale = _cardScale;
            _batterCardClass = instObj.GetComponent<CardObjectBase>();

            instObj = null;
            instObj = Instantiate(tempObj) as GameObject;

            instObj.transform.parent = pitcherCardParent_;
            instObj.transform.localPosition = Vector3.zero;
            instObj.transform.localRotation = Quaternion.identity;
            instObj.transform.localScale = Vector3.one;
            pitcherCardParent_.localScale = _cardScale;
            _pitcherCardClass = instObj.GetComponent<CardObjectBase>();
        }
}
