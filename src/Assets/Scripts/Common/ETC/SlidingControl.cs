/*
 * Turns a horizontal swipe that starts at a screen edge into an open or close request for a
 * sliding menu. Each frame, Update polls touch or mouse input through three properties that change
 * state: IsBeginClick starts a gesture if Check_CanCheckSliding accepts the press, IsTouching
 * keeps dragging moveTargetObject, and IsFinishClick ends it so EndCheck can choose between
 * toggleDelegate and toggleFailDelegate. _touching, _clicking and _touchID hold the gesture state
 * these properties share, and Clear resets it. While IsToggled is true, a nearly invisible
 * block-back collider is active, and its press callback starts the closing gesture.
 */
using UnityEngine;
using System;

public class UISlidingControl : UnityBehaviour {
    public enum eSlidingType {
        LEFT, RIGHT,
    };

    const bool UseColider = false;

    /// <summary>
    /// LEFT expects the opening swipe to start at the left edge and move right, and RIGHT is the
    /// mirror case; set it through SlidingType so the menu state is refreshed.
    /// </summary>
    public eSlidingType slidingType_;
    /// <summary>
    /// Called with this control's gameObject when a release passes the distance or speed test, or
    /// when the block-back is clicked; this class never changes IsToggled itself.
    /// </summary>
    public UIEventListener.VoidDelegate toggleDelegate;
    /// <summary>
    /// Called with this control's gameObject when a release moves too far vertically, or neither
    /// far enough nor fast enough horizontally.
    /// </summary>
    public UIEventListener.VoidDelegate toggleFailDelegate;

    /// <summary>
    /// Object dragged along x during a gesture; its UIPanel, if it has one, also sets the depth
    /// that Check_CanCheckSliding compares raycast hits against.
    /// </summary>
    public GameObject moveTargetObject;
    /// <summary>
    /// Fraction of Screen.width a release must exceed to toggle, and also the default drag limit;
    /// 0.3 on a 720-pixel-wide screen means more than 216 pixels.
    /// </summary>
    public float slidingMovePercent;
    /// <summary>
    /// When not zero, raises the drag limit to this many pixels if that is larger than
    /// slidingMovePercent * Screen.width.
    /// </summary>
    public float slidingMoveMaxPosX;
    /// <summary>
    /// Minimum release speed, in screen pixels per millisecond, that lets a short swipe toggle;
    /// zero turns the speed test off.
    /// </summary>
    public float slidingSpeed;

    private Camera _pocusCamera;
    private GameObject _slidingLeftBeginCheck;
    private GameObject _slidingRightBeginCheck;
    private GameObject _slidingBlockBack;

    /// <summary>
    /// Local position of moveTargetObject when the press began; drags are applied as offsets from
    /// it, and a drag in the wrong direction snaps back to it.
    /// </summary>
    private Vector3 _slidingStartObjectPosition;

    /// <summary>
    /// Screen position of the press, used as the origin for drag and release deltas.
    /// </summary>
    private Vector3 _slidingStartClickPosition;

    private bool _isToggled;
    private bool _touching;
    private bool _clicking;
    /// <summary>
    /// Set only when a press is accepted; EndCheck divides the horizontal delta by the time elapsed
    /// since then.
    /// </summary>
    private System.DateTime _touchStartTime;

    /// <summary>
    /// Width in screen pixels of the edge zone where an opening press must start.
    /// </summary>
    public float colliderSize = 50.0f;
    /// <summary>
    /// Largest vertical movement in screen pixels that a release may have before it counts as a
    /// failed swipe.
    /// </summary>
    public float blockDeltaPosY = 100.0f;

    // touch id
    private int _touchID = int.MaxValue;

    public eSlidingType SlidingType {
        set {
            slidingType_ = value;
            SetSlidingMenu();
        }
        get {
            return slidingType_;
        }
    }
    /// <summary>
    /// True shows the block-back collider and false hides it.
    /// </summary>
    public bool IsToggled {
        set {
            _isToggled = value;
            SetSlidingMenu();
        }
        get {
            return _isToggled;
        }
    }

    /// <summary>
    /// Reading this changes state: a single new touch or a fresh left-mouse press marks a gesture
    /// as started, and Check_CanCheckSliding then decides whether that point may begin a slide; a
    /// rejected press is cleared, and only an accepted one records the start time.
    /// </summary>
    private bool IsBeginClick {
        get {
            bool check = false;


            if (Input.touchCount == 1) {
                // touch 

                Touch touch = Input.GetTouch(0);
                int ID = touch.fingerId;
                // A single touch from a different finger than the tracked one invalidates the
                // gesture instead of switching to the new finger.
                if (_touching) {
                    // 두개 이상의 클릭 맞음, 현재 터치중인 것 무시
                    if (_touchID != ID) {
                        _touchID = int.MaxValue;
                    }
                } else {
                    _touching = true;
                    _touchID = ID;

                    check = true;
                }
            } else if (Input.touchCount == 0 && Input.GetMouseButtonDown(0)) {
                // mouse
                if (!Input.GetMouseButtonUp(0) && !_clicking) {
                    // Reached only when the button went down this frame without also going up, and
                    // no mouse gesture is already running.
                    _clicking = true;
                    check = true;
                }
            }



            // A rejected press clears both flags, so a later press can try again.
            if (check) {
                // 체크 가능한 슬라이딩 위치를 눌렀는지
                if (!Check_CanCheckSliding(InputPosition, true)) {
                    Clear();
                    check = false;
                }
                else {
                    // start time
                    _touchStartTime = System.DateTime.Now;
                }
            }

            return check;
        }
    }
    /// <summary>
    /// Also changes state: once every touch is lifted, a gesture with a valid finger is cleared and
    /// returns true, and a mouse gesture does the same when the button is up; a touch gesture
    /// invalidated by a second finger is cleared but returns false, so no toggle decision is made.
    /// </summary>
    private bool IsFinishClick {
        get {
            if (Input.touchCount == 0) {
                if (_touching) {
                    if (_touchID != int.MaxValue) {
                        Clear();
                        return true;
                    }
                    Clear();
                } else if(_clicking){
                    if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0)) {
                        Clear();
                        return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// True while the tracked finger is the only touch, or while the mouse button is held during a
    /// mouse gesture; a different single finger invalidates _touchID, and two or more touches
    /// return false.
    /// </summary>
    private bool IsTouching {
        get {
            // mobile
            if (_clicking || _touching) {

                if (Input.touchCount == 1) {
                    Touch touch = Input.GetTouch(0);
                    int ID = touch.fingerId;

                    if (_touchID == ID) {
                        return true;
                    } else {
                        _touchID = int.MaxValue;
                    }
                } else if (Input.touchCount == 0 && Input.GetMouseButton(0)) {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// One touch gives its position, no touches give the mouse position, and more than one touch
    /// gives Vector3.zero.
    /// </summary>
    private Vector3 InputPosition {
        get {
            if (Input.touchCount == 1) {
                Touch touch = Input.GetTouch(0);
                return touch.position;
            } else if (Input.touchCount == 0) {
                return Input.mousePosition;
            }
            return Vector3.zero;
        }
    }

    private Vector3 SlidingStartPosition {
        set {
            _slidingStartClickPosition = value;
        }
        get {
            return _slidingStartClickPosition;
        }
    }

    private Camera PocusCamera {
        get {
            SetPocusCamera();
            return _pocusCamera;
        }
    }

    /// <summary>
    /// Picks the scene camera whose layer matches this object's layer, trying the main camera, the
    /// letter-box camera, the popup cameras and then the effect cameras, and caches the first
    /// match; while nothing matches, every access repeats the scene search.
    /// </summary>
    private void SetPocusCamera() {
        // find camera

        if (_pocusCamera == null) {
            SceneCameras sceneCameras = FindObjectOfType<SceneCameras>();
            if (sceneCameras.mainCamera_.layer == gameObject.layer) {
                // main
                _pocusCamera = sceneCameras.mainCamera_.GetComponent<Camera>();
            } else if (sceneCameras.letterBoxCameras_.layer == gameObject.layer) {
                // letter box camera
                _pocusCamera = sceneCameras.letterBoxCameras_.GetComponent<Camera>();
            } else {
                // popup camera
                for (int i = 0; i < sceneCameras.popupCameras_.Length; i++) {
                    if (sceneCameras.popupCameras_[i].layer == gameObject.layer) {
                        _pocusCamera = sceneCameras.popupCameras_[i].GetComponent<Camera>();
                        break;
                    }
                }
                // effect camera
                if (_pocusCamera == null) {
                    for (int i = 0; i < sceneCameras.effectCameras_.Length; i++) {
                        if (sceneCameras.effectCameras_[i].layer == gameObject.layer) {
                            _pocusCamera = sceneCameras.effectCameras_[i].GetComponent<Camera>();
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Caches the camera, resets gesture state and creates the block-back before the first Update.
    /// </summary>
    public void Start()
    {
        SetPocusCamera();

        Clear();
        SetSlidingMenu();
    }

    /// <summary>
    /// At most one branch runs per frame, and each property read can change state, so the begin,
    /// finish and touching order matters: a press must be seen as begun before it can be dragged or
    /// finished.
    /// </summary>
    public void Update() {
        if (IsBeginClick) {

            // While the menu is open, the gesture just begun is dropped here; the block-back's
            // press callback starts the closing gesture instead.
            if (IsToggled) {
                Clear();
            } else {
                OnPress_BeginCheck(InputPosition, true);

            }


        } else if (IsFinishClick) {
            OnPress_BeginCheck(InputPosition, false);
        } else if (IsTouching) {
            Dragging_Object(InputPosition);
        }
    }

    /// <summary>
    /// Resets only the gesture flags and the finger; start positions and start time are kept for
    /// EndCheck, which runs after IsFinishClick has already called this.
    /// </summary>
    public void Clear() {
        _touching = false;
        _clicking = false;
        _touchID = int.MaxValue;
    }

    private void SetSlidingMenu() {
        SetBlockBack();
    }

    private void SetLeftBeginCheck() {
        if (_slidingLeftBeginCheck == null) {
            _slidingLeftBeginCheck = new GameObject("beginCheck");
            _slidingLeftBeginCheck.transform.parent = gameObject.transform;
            _slidingLeftBeginCheck.transform.localScale = Vector3.one;
            _slidingLeftBeginCheck.transform.localPosition = new Vector3(-360, 0, 0);
            BoxCollider slidingLeftBeginCheckCollider = _slidingLeftBeginCheck.AddComponent<BoxCollider>();
            slidingLeftBeginCheckCollider.center = new Vector3(colliderSize / 2, 0, 0);
            slidingLeftBeginCheckCollider.size = new Vector3(colliderSize, 1280, 0);
            UIEventListener.Get(_slidingLeftBeginCheck).onPress = OnPress_BeginCheck;
            GameObjectUtil.SetLayerRecursively(_slidingLeftBeginCheck, gameObject.layer);
        }
        if (IsToggled) {
            _slidingLeftBeginCheck.SetActive(false);
        } else {
            _slidingLeftBeginCheck.SetActive(true);
        }
    }

    private void SetRightBeginCheck() {
        if (_slidingRightBeginCheck == null) {
            _slidingRightBeginCheck = new GameObject("beginCheck");
            _slidingRightBeginCheck.transform.parent = gameObject.transform;
            _slidingRightBeginCheck.transform.localScale = Vector3.one;
            _slidingRightBeginCheck.transform.localPosition = new Vector3(-360, 0, 0);
            BoxCollider slidingRightBeginCheckCollider = _slidingRightBeginCheck.AddComponent<BoxCollider>();
            slidingRightBeginCheckCollider.center = new Vector3(-colliderSize / 2, 0, 0);
            slidingRightBeginCheckCollider.size = new Vector3(colliderSize, 1280, 0);
            UIEventListener.Get(_slidingRightBeginCheck).onPress = OnPress_BeginCheck;
            GameObjectUtil.SetLayerRecursively(_slidingRightBeginCheck, gameObject.layer);
        }
        if (IsToggled) {
            _slidingRightBeginCheck.SetActive(false);
        } else {
            _slidingRightBeginCheck.SetActive(true);
        }
    }

    /// <summary>
    /// Created once as a child with a 360 by 1068 box collider and a 1 by 1 sprite at alpha 0.01,
    /// so it catches input while drawing almost nothing; it is active only while IsToggled is true.
    /// </summary>
    private void SetBlockBack() {
        if (_slidingBlockBack == null) {
            _slidingBlockBack = new GameObject("blockBack");
            _slidingBlockBack.transform.parent = gameObject.transform;
            _slidingBlockBack.transform.localScale = Vector3.one;
            _slidingBlockBack.transform.localPosition = Vector3.zero;
            BoxCollider _slidingBlockBackCollider = _slidingBlockBack.AddComponent<BoxCollider>();
            _slidingBlockBackCollider.center = new Vector3(180, 22, 0);
            _slidingBlockBackCollider.size = new Vector3(360, 1068, 0);
            UISprite _slidingBlockBackSprite = _slidingBlockBack.AddComponent<UISprite>();
            _slidingBlockBackSprite.atlas = ResourceLoader.Load<GameObject>("Part_CommonUI/Atlas/CommonLobby").GetComponent<UIAtlas>();
            _slidingBlockBackSprite.spriteName = "Back_Black_1";
            _slidingBlockBackSprite.width = 1;
            _slidingBlockBackSprite.height = 1;
            _slidingBlockBackSprite.alpha = 0.01f;

            // Presses feed the gesture code, and plain clicks fire toggleDelegate, so tapping
            // outside the open menu requests a toggle.
            UIEventListener.Get(_slidingBlockBack).onPress = OnPress_BeginCheck;
            UIEventListener.Get(_slidingBlockBack).onClick = OnClick_Background;
            GameObjectUtil.SetLayerRecursively(_slidingBlockBack, gameObject.layer);
        }

        if (IsToggled) {
            _slidingBlockBack.SetActive(true);
        } else {
            _slidingBlockBack.SetActive(false);
        }
    }

    private void OnClick_Background(GameObject go) {
        if (toggleDelegate != null) {
            toggleDelegate(gameObject);
        }
    }

    /// <summary>
    /// Press callback for the created colliders: a press during an active gesture is ignored;
    /// otherwise input is polled again, which sets the begin or finish state as Update does, and
    /// the current position is passed on.
    /// </summary>
    private void OnPress_BeginCheck(GameObject go, bool press) {
        if (press) {
            if (_clicking || _touching) {
                return;
            }
        }

        if (IsBeginClick) {
            OnPress_BeginCheck(InputPosition, press);
        }
        else if (IsFinishClick) {
            OnPress_BeginCheck(InputPosition, press);
        }
    }

    /// <summary>
    /// A press stores moveTargetObject's local position and the press point as the drag origin; a
    /// release goes to EndCheck.
    /// </summary>
    private void OnPress_BeginCheck(Vector3 pressPosition, bool press) {
        if (press) {
            if (moveTargetObject != null) {
                _slidingStartObjectPosition = moveTargetObject.transform.localPosition;
            }
            SlidingStartPosition = pressPosition;
        }
        else {
            EndCheck(pressPosition);
        }
    }

    private void EndCheck(Vector3 endPosition) {
        float endYDeltaPosition = 0;

        // Absolute vertical delta; with blockDeltaPosY 100, a press at y 500 released at y 380
        // gives 120 and fails.
        endYDeltaPosition = Mathf.Max(endPosition.y - SlidingStartPosition.y, SlidingStartPosition.y - endPosition.y);

        // 화면 세로 좌표 따짐
        if (blockDeltaPosY < endYDeltaPosition) {
            if (toggleFailDelegate != null) {
                toggleFailDelegate(gameObject);
            }
        }
        else {

            float endDeltaPosition = 0;
            // LEFT counts rightward movement as positive, and RIGHT counts leftward movement as
            // positive.
            switch (SlidingType) {
                case eSlidingType.LEFT:
                    endDeltaPosition = endPosition.x - SlidingStartPosition.x;
                    break;
                case eSlidingType.RIGHT:
                    endDeltaPosition = SlidingStartPosition.x - endPosition.x;
                    break;
            };

            // When the menu is open, the closing swipe runs the other way, so the sign is flipped
            // to measure it as positive.
            if (IsToggled) {
                endDeltaPosition *= -1;
            }

            // 화면 사이즈의 비율만큼 이동하였을 경우
            if (endDeltaPosition / Screen.width > slidingMovePercent) {

                // Example: on a 720-pixel-wide screen with slidingMovePercent 0.3, a LEFT swipe
                // from x 20 to x 260 gives 240 / 720 = 0.33 and toggles.
                if (toggleDelegate != null) {
                    toggleDelegate(gameObject);
                }
            }
            else {
                // 화면 사이즈에 비율만큼 이동하지 못했지만, 빠르게 슬라이딩 할 경우
                System.DateTime endTime = System.DateTime.Now;

                // A swipe from x 20 to x 150 covers only 0.18 of that width, but if it took 100 ms
                // its speed is 1.3 pixels per millisecond, which toggles when slidingSpeed is 1.0.
                System.TimeSpan timeGap = endTime - _touchStartTime;


                // With a positive slidingSpeed, movement against the expected direction gives a
                // negative speed and never passes.
                if (slidingSpeed != 0 && (endDeltaPosition / timeGap.TotalMilliseconds) >= slidingSpeed) {

                    if (toggleDelegate != null) {
                        toggleDelegate(gameObject);
                    }
                }
                else {

                    if (toggleFailDelegate != null) {
                        toggleFailDelegate(gameObject);
                    }
                }
            }
            Clear();
        }
    }

    /// <summary>
    /// Before the menu is open, a press outside the edge zone is rejected; with colliderSize 50 on
    /// a 720-pixel-wide screen, RIGHT needs x of at least 670. The press is then raycast through
    /// the matched camera and rejected if any hit has a deeper UIPanel than the menu, sits on a
    /// horizontal scroll view, or lies under a MainLobbyBanners or SystemPopup.
    /// </summary>
    private bool Check_CanCheckSliding(Vector3 pressPosition, bool press) {
        if (press) {

            if (!IsToggled ) {
                switch (SlidingType) {
                case eSlidingType.LEFT:
                    if ( pressPosition.x > colliderSize ) {
                        return false;
                    }
                    break;
                    case eSlidingType.RIGHT:
                    if (pressPosition.x < (Screen.width - colliderSize)) {
                        return false;
                    }
                    break;
                }
            }
        }

        // UIRoot -> UIWindow -> Scroll View -> UI Panel -> SlidingMenu
        UIPanel slidingMenuPanel = moveTargetObject.GetComponent<UIPanel>();
        // Depth comes from moveTargetObject's panel, or from this object's panel when the target
        // has none.
        if (slidingMenuPanel == null ) {
            slidingMenuPanel = gameObject.GetComponent<UIPanel>();
        }

        Vector3 vec = PocusCamera.ScreenToViewportPoint(pressPosition);
        Ray r = PocusCamera.ScreenPointToRay(pressPosition);
        // One rejecting hit is enough, so the order of the RaycastAll results does not matter.
        RaycastHit[] hits = Physics.RaycastAll(r);
        for (int i = 0; i < hits.Length; ++i) {
            if (hits[i].collider.gameObject) {
                UIPanel checkPanel = hits[i].collider.gameObject.GetComponentInParent<UIPanel>();
                // A panel with greater depth than the menu's sends the press to that UI.
                if (slidingMenuPanel != null && checkPanel != null && slidingMenuPanel.depth < checkPanel.depth) {
                    return false;
                } else {

                    // Hits that carry UIDragScrollView are checked only for horizontal scrolling,
                    // not for banners or popups.
                    if (hits[i].collider.gameObject.GetComponent<UIDragScrollView>()) {
                        // 가로 스크롤뷰라면 슬라이딩 체크 안함
                        UIScrollView scroll = hits[i].collider.gameObject.GetComponent<UIDragScrollView>().scrollView;
                        if (scroll != null && scroll.movement == UIScrollView.Movement.Horizontal ) {
                            return false;
                        }

                    } else {

                        // 광고 슬라이딩은 예외처리
                        if (CheckComponent<MainLobbyBanners>(hits[i].collider.gameObject)){
                            return false;
                        }
                        // 팝업은 슬라이딩 무시
                        if( CheckComponent<SystemPopup>( hits[i].collider.gameObject) )
                        {
                            return false;
                        }
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Moves moveTargetObject by the horizontal screen delta from the press, clamping the size and
    /// keeping the sign; the pixel delta is added directly to the starting local x.
    /// </summary>
    private void Dragging_Object(Vector3 currentPosition) {

        if (moveTargetObject == null) {
            return;
        }

        float changedPosX = currentPosition.x - SlidingStartPosition.x;

        bool isLeft = changedPosX < 0;
        float changePosX = isLeft ? changedPosX * -1 : changedPosX;


        // 최대 이동 제한 처리
        float maxChangePosX = slidingMovePercent * Screen.width;
        // Example: width 720 and percent 0.3 give a limit of 216; slidingMoveMaxPosX 300 raises it
        // to 300, so a drag of -400 becomes -300.
        if (slidingMoveMaxPosX != 0) {
            maxChangePosX = Mathf.Max(slidingMovePercent * Screen.width, slidingMoveMaxPosX);
        }
        if (changePosX > maxChangePosX) {
            changedPosX = maxChangePosX;
            if (isLeft) {
                changedPosX *= -1;
            }
        }


        Vector3 pos = _slidingStartObjectPosition;
        pos.x += changedPosX;

        // Only a drag in the allowed direction moves the object: for LEFT, rightward while closed
        // and leftward while open, with RIGHT mirrored. Any other drag puts the object back at its
        // starting position.
        switch (SlidingType) {
        case eSlidingType.LEFT:
            if ((IsToggled && isLeft) || (!IsToggled && !isLeft)) {
                moveTargetObject.transform.localPosition = pos;
            } else {
                moveTargetObject.transform.localPosition = _slidingStartObjectPosition;
            }
            break;
        case eSlidingType.RIGHT:
            if ((IsToggled && !isLeft) || (!IsToggled && isLeft)) {
                moveTargetObject.transform.localPosition = pos;
            } else {
                moveTargetObject.transform.localPosition = _slidingStartObjectPosition;
            }
            break;
        }
    }

    /// <summary>
    /// True when the object or one of its parents has a T component.
    /// </summary>
    private bool CheckComponent<T>(GameObject checkOb) where T : Component {

        if (checkOb.GetComponent<T>()) {
            return true;
        }

        T[] bannerSummary = checkOb.GetComponentsInParent<T>();

        if (bannerSummary.Length > 0) {
            return true;
        }

        return false;
    }
}
