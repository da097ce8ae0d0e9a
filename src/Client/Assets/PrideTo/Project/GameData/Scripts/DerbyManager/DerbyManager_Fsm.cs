/*
 * Runs one home-run derby session as a state machine. Awake builds the UI prefab and registers for
 * network responses, and Start sets the state to NONE. The first update moves to RESOURCE_LOADING,
 * whose coroutine spawns the stadium, ball, players, guide and effects and then switches to
 * GAME_INTRO. Play steps through intro, matchup and ready, then loops per pitch through pitcher
 * ready, set position, pitching, FLYING or BALL_IN_CATCHER, and INPLAY_END. OnEnterState does each
 * state's one-time work, OnUpdateState picks transitions by elapsed time or flags, and OnExitState
 * hides UI. The result is sent through Session and handled in OnResponse, which opens the result
 * panel or an error popup.
 */
using MaGuPacketLib;
using MaGuPacketLib.PktStruct;
using System;
using System.Collections;
using UnityEngine;

public class DerbyManager : SingletonStateMachine<DerbyManager, DerbyState>, IResponseReceiver
{
	/// <summary>
	/// Progress steps shown by the loading panel: one after setup, one per loaded prefab (eight),
	/// and one after panel init, so a full load reaches 10 of 10; a prefab that fails to load adds
	/// nothing and the bar stops short.
	/// </summary>
	const int _totalProcess = 10;
	DerbyUIRoot _derbyUIRoot;

	BatterPlayer _batter;
	PitcherPlayer _pitcher;
	Ball _ball;
	BatBall _batBall;
	BattingGuide _battingGuide;
	EffectManager _effectManager;
	SystemPopup _systemPopup;

	/// <summary>
	/// These read the singleton's fields, so they return null until LoadResource has created the
	/// objects and again after OnDestroy clears them.
	/// </summary>
	public static BatterPlayer batter { get { return DerbyManager.self._batter; } }
	public static PitcherPlayer pitcher { get { return DerbyManager.self._pitcher; } }
	public static Ball ball { get { return DerbyManager.self._ball; } }
	public static BatBall batBall { get { return DerbyManager.self._batBall; } }
	public static BattingGuide battingGuide { get { return DerbyManager.self._battingGuide; } }
	public static EffectManager effectManager { get { return DerbyManager.self._effectManager; } }

	/// <summary>
	/// PITCHER_READY waits for this to become true before setting position; it is cleared on
	/// entering PITCHER_READY and when consumed, and FLYING sets it when a non-home-run play ends.
	/// </summary>
	public bool readyEffectFinish;
	/// <summary>
	/// Which ready effects were shown for the current pitch; reset on every PITCHER_READY entry and
	/// later used to pick the home run effect length and camera.
	/// </summary>
	bool _showEffPitcherLvUp;
	bool _showEffGoldenBall;
	bool _showEffLastChance;
	/// <summary>
	/// Set once outs reach MAX_OUT_COUNT; INPLAY_END then finishes the game instead of starting
	/// another pitch.
	/// </summary>
	bool _isLastChance;
	/// <summary>
	/// While true, INPLAY_END returns at once, so the result is requested only once despite running
	/// every frame.
	/// </summary>
	bool _isRequest = false;
	/// <summary>
	/// Gates ClickEscape; true from GAME_START until the next matchup or the result.
	/// </summary>
	bool _isPauseEnable = false;
	/// <summary>
	/// Set when the second pitcher is swapped in; stops IsChangePitcher from firing again and lets
	/// GAME_READY skip its 3 second wait.
	/// </summary>
	bool _isPitcherChange = false;
	int _processIndex;

	GameObject goDerbyUI = null;

	/// <summary>
	/// The UI is instantiated first because LoadResource looks up DerbyUIRoot inside it; the
	/// receiver, timeout and indicator settings made here are undone in OnDestroy.
	/// </summary>
	public void Awake()
	{
		base.Awake();

		LoadUIResource();

		UnitySingleton<NetManager>.Instance.AddResponseReceiver(this);
		UnitySingleton<NetManager>.Instance.IgnoreTimeoutError(true);

		UnitySingleton<IndigatorManager>.Instance.Disable();
		UnitySingleton<TimeManager>.Instance.SetFixedTimeDelta(0.02f);
	}

	public void Start()
	{
		// The first update turns NONE into RESOURCE_LOADING, so loading begins one frame after
		// Start.
		InitState(DerbyState.NONE, false);		

		if (!UnitySingleton<TableManager>.Instance.isLoadedTable)
		{
			UnitySingleton<TableManager>.Instance.LoadTables();
		}
	}

	/// <summary>
	/// Clearing the references makes the static accessors return null instead of destroyed objects;
	/// the receiver is removed only while the application is not quitting.
	/// </summary>
	public void OnDestroy()
	{
		_derbyUIRoot = null;
		_ball = null;
		_batBall = null;
		_batter = null;
		_pitcher = null;
		_effectManager = null;

		UnitySingleton<IndigatorManager>.Instance.Enable();
		UnitySingleton<NetManager>.Instance.IgnoreTimeoutError(false);

		if (AppManager.IsQuit == false)
		{
			UnitySingleton<NetManager>.Instance.RemoveResponseReceiver(this);
		}
	}

	protected override void OnEnterState()
	{
		switch(state)
		{
			case DerbyState.RESOURCE_LOADING :
			{
				// Started by name; the state stays RESOURCE_LOADING until the coroutine itself
				// switches to GAME_INTRO.
				StartCoroutine("LoadResource");
			}
			break;

			case DerbyState.GAME_INTRO :
			{
				// LoadResource leaves the effect panel inactive, so it is turned on here.
				_derbyUIRoot.derbyEffectPanel_.gameObject.SetActive(true);
				_derbyUIRoot.SwitchPanel(UIPanelKind.INTRO);
				_derbyUIRoot.InitBallTypeInfo();
				CameraManager.SetState_Static(CameraState.OPENING);
			}
			break;

			case DerbyState.GAME_MATCHUP :
			{
				_isPauseEnable = false;
				_derbyUIRoot.SwitchPanel(UIPanelKind.MATCHUP);
				_derbyUIRoot.derbyDefaultPanel_.RefreshWheatherWind();

				// Before the pitcher-change count the matchup shows a RARE grade, after it ELITE,
				// matching the second pitcher swapped in by INPLAY_END.
				if(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount < DerbyFuncs.PITCHER_CHANGE_COUNT)
					_derbyUIRoot.derbyMatchPanel_.ShowMatchUpPanel(MaGuPacketLib.Enum.eCardGrade.CardGrade_RARE);
				else
					_derbyUIRoot.derbyMatchPanel_.ShowMatchUpPanel(MaGuPacketLib.Enum.eCardGrade.CardGrade_ELITE);
			}
			break;

			case DerbyState.GAME_READY :
			{
				_derbyUIRoot.SwitchPanel(UIPanelKind.DEFAULT);
				_derbyUIRoot.derbyDefaultPanel_.RefreshScoreBoard();

				//xz펜과 batCont 세팅
				CameraManager.SetState_Static(CameraState.READY_TO_SWING);
				_battingGuide.Clear();
				// The guide is sized from the batter card's power and contact, always with the
				// power-center hit zone.
				_battingGuide.SetInfo(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.status.power, 
										UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.batterCard.status.contact, MaGuPacketLib.Enum.eHitZoneType.HIT_ZONE_POWER_CENTER);

				_battingGuide.gameObject.SetActive(true);
				effectManager.GenerateEffect(DerbyEffect.TARGET_IN, DerbyManager.self.transform, new Vector3(0,0.67f,DerbyFuncs.SZONE_Z), Quaternion.identity, 0f);
			}
			break;	

			case DerbyState.GAME_START:
			{
				_isPauseEnable = true;
			}
			break;

			case DerbyState.GAME_RESULT :
			{
				_isPauseEnable = false;
				_derbyUIRoot.SwitchPanel(UIPanelKind.RESULT);
				_derbyUIRoot.derbyResultPanel_.RefreshResultPanelInfo();
				// Moves straight on to END_GAME, whose enter and update do nothing, so the session
				// waits there for a button to leave the scene.
				state = DerbyState.END_GAME;
			}
			break;			

			case DerbyState.PITCHER_READY :
			{
				// Cleared so each pitch decides its effects afresh.
				readyEffectFinish = false;
				_showEffPitcherLvUp = false;
				_showEffGoldenBall = false;
				_showEffLastChance = false;
				
				//초기화
				_pitcher.Reset();
				_batter.Reset();
				_ball.Reset();				
				CameraManager.SetState_Static(CameraState.READY_TO_SWING);

				// wheather wind
				_derbyUIRoot.derbyDefaultPanel_.RefreshWheatherWind();

				int homerunCount = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount;
				int pitcherLevel = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.pitcherLevel;
				int outCount = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.outCount;

				// The difficulty row is chosen by home run count; if its level is above the
				// current pitcher level, say 2 against 1, the pitcher levels up this pitch, and
				// the sound gets the level from before the change.
				DerbyDifficultyInfo derbyDifficultyInfo = UnitySingleton<TableManager>.Instance.GetDerbyDifficultyInfo(homerunCount);

				//피처 레벨업 체크
				if(derbyDifficultyInfo.level > pitcherLevel)
				{
					UnitySingleton<DerbyDataManager>.Instance.PitcherLevelUp();					
					
					effectManager.GenerateEffect(DerbyEffect.HD_PITCHER_LEVELUP, DerbyManager.self.transform, 
													_pitcher.PITCHING_POSITION, Quaternion.Euler(0, 180, 0), 1.167f);
					
					UnitySingleton<DerbyDataManager>.Instance.UpdatePitchInfo();

					_showEffPitcherLvUp = true;
					_derbyUIRoot.derbyDefaultPanel_.RefreshPitcherInfo();
					UnitySingleton<DerbySoundManager>.Instance.PitcherLevUpSound(pitcherLevel);
				}

				// Golden ball chance depends on home runs, outs and this buff item slot.
				if(ball.SetGoldenBall(homerunCount, outCount, UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.buffItem[3]))
				{
					_showEffGoldenBall = true;
					UnitySingleton<DerbySoundManager>.Instance.GoldenBallChanceSound();
				}

				// is Last Chance?
				if(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.outCount >= DerbyFuncs.MAX_OUT_COUNT)
				{
					_isLastChance = true;
					_showEffLastChance = true;
					UnitySingleton<DerbySoundManager>.Instance.LastChanceSound();
				}

				// After this, the update waits for readyEffectFinish before positioning the
				// pitcher.
				_derbyUIRoot.derbyEffectPanel_.SetReadyEffect(_showEffPitcherLvUp, _showEffGoldenBall, _showEffLastChance);
			}
			break;			

			case DerbyState.PITCHER_SETPOSITION :
			{
				_derbyUIRoot.SwitchPanel(UIPanelKind.DEFAULT);
				//투수 자세잡기
				_pitcher.SetPosition();
			}
			break;

			case DerbyState.PITCHER_PITCHING :
			{
				// In this file play moves on to FLYING only through HitResult.
				_pitcher.Pitch();
			}
			break;

			case DerbyState.FLYING :
			{
				// The meter starts from the stored maximum distance.
				_derbyUIRoot.derbyDefaultPanel_.InitDistanceMeter((int)UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.maxDistance);
				_derbyUIRoot.derbyDefaultPanel_.distanceMeter_.SetActive(true);

				// Effect length: golden ball or last chance 3 seconds, slim home run 1.5,
				// otherwise 0.5.
				if(ball.IsHitHomeRun())
				{   
					if(_showEffGoldenBall)
						_derbyUIRoot.derbyEffectPanel_.SetHomerunEffect(3f);
					else if(_showEffLastChance)
						_derbyUIRoot.derbyEffectPanel_.SetHomerunEffect(3f);
					else if(ball.IsHitSlimHomerun())
						_derbyUIRoot.derbyEffectPanel_.SetHomerunEffect(1.5f);
					else
						_derbyUIRoot.derbyEffectPanel_.SetHomerunEffect(.5f);
				}

				// The count below is read after SaveHitResult, while HitResult, which runs
				// earlier, adds one to the stored count itself.
				ball.SaveHitResult();

				if (ball.IsHitHomeRun())
				{
					int homerunCount = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount;
					if(homerunCount == 10 || homerunCount == 20)
						_derbyUIRoot.derbyEffectPanel_.ShowHomerunEffBottom(homerunCount);
				}
			}
			break;	

			case DerbyState.INPLAY_END :
			{
				battingGuide.HideHitPoint();
				// Forces a collection between pitches.
				System.GC.Collect();
			}
			break;	

			case DerbyState.BALL_IN_CATCHER :
			{
				// A pitch that reaches the catcher shows its speed and type and is saved like a
				// hit.
				_derbyUIRoot.ShowBallTypeInfo(ball.GetSpeed());
				ball.SaveHitResult();
			}
			break;

			case DerbyState.END_GAME :
			{
				//게임종료
			}
			break;
		}
	}

	protected override void OnUpdateState()
	{
		switch(state)
		{
			case DerbyState.NONE :
				// The first update after Start begins loading.
				state = DerbyState.RESOURCE_LOADING;
				break;

			case DerbyState.RESOURCE_LOADING :
				{
					// nothing..
				}
				break;		

			case DerbyState.GAME_INTRO :
				{
					if(stateElapsedTime > 3.5f)
						state = DerbyState.GAME_MATCHUP;
				}
				break;		

			case DerbyState.GAME_MATCHUP :
				{
					// nothing..
				}
				break;		

			case DerbyState.GAME_READY :
				{
					// After a pitcher change GAME_READY goes to GAME_START on its first update
					// instead of waiting 3 seconds.
					if(_isPitcherChange) state = DerbyState.GAME_START;

					if(stateElapsedTime > 3.0f)
						state = DerbyState.GAME_START;
				}
				break;	

			case DerbyState.GAME_START:
				{
					if(stateElapsedTime > 0.5f)
						state = DerbyState.PITCHER_READY;
				}
				break;

			case DerbyState.PITCHER_READY :
				{
					// The flag is consumed so a stale true cannot skip the next pitch's ready
					// effects.
					if(readyEffectFinish)
					{
						readyEffectFinish = false;
						state = DerbyState.PITCHER_SETPOSITION;
					}
				}
				break;	
				
			case DerbyState.PITCHER_SETPOSITION :
				{
					if(stateElapsedTime > 1.0f)
						state = DerbyState.PITCHER_PITCHING;
				}
				break;	
				
			case DerbyState.FLYING :
				{
					// A ball that is not a home run ends the play after 3 seconds; otherwise each
					// frame updates the distance meter.
					if(ball.IsHitHomeRun() == false && stateElapsedTime > 3)
					{
						state = DerbyState.INPLAY_END;
						readyEffectFinish = true;
					}
					else
                    {
						// Measured 0.5 higher than the ball, with the length clamped to
						// GetFlyDistance and truncated to int.
						BallFuncs.vector3 pos = new BallFuncs.vector3(ball.GetPos().x, ball.GetPos().y + 0.5f, ball.GetPos().z);
						float d = BallFuncs.BallMath.Vec3Length(ref pos);
						if(d > ball.GetFlyDistance())
							d = ball.GetFlyDistance();
						_derbyUIRoot.derbyDefaultPanel_.SetDistanceMeter((int)(d));
                    }
				}
				break;	

			case DerbyState.INPLAY_END :
				{
                    // A result request or free-play finish is already under way.
                    if (_isRequest == true)
                        return;

					// On the last chance, a paid game asks the server for the result; free play
					// skips the server and shows the result with null result info.
					if(_isLastChance == true)
					{
						if(UnitySingleton<DerbyDataManager>.Instance.IsFreePlay == false)
						{
							RequestGameResult();
						}
						else
						{
							_isRequest = true;
							UnitySingleton<DerbyDataManager>.Instance.DerbyResultInfo = null;
							state = DerbyState.GAME_RESULT;
						}
					}
					else if(IsChangePitcher())
					{
						_isPitcherChange = true;
						pitcher.SetStuffInfo(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard2.pitcher);
						pitcher.SetInfo(true);
						pitcher.SetSkin();
						batter.SetInfo();
						batter.SetSkin();

						int pitcherUniformIndex = DerbyUtils.GetPithcerUniformIdx(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard2.basic.index);
						_pitcher.SetUniform(pitcherUniformIndex);

						state = DerbyState.GAME_MATCHUP;
					}
					else
					{
						// Otherwise the next pitch starts with a refreshed scoreboard.
						_derbyUIRoot.derbyDefaultPanel_.RefreshScoreBoard();
						state = DerbyState.PITCHER_READY;
					}
				}
				break;	

			case DerbyState.BALL_IN_CATCHER :
				{
					// A caught pitch ends the play after half a second.
					if(stateElapsedTime >= 0.5f)
					{
						state = DerbyState.INPLAY_END;
					}
				}
				break;
		}
	}

	protected override void OnExitState()
	{
		switch(state)
		{
			case DerbyState.RESOURCE_LOADING:
				{
					// Leaving loading hides the loading panel.
					_derbyUIRoot.derbyLoadingPanel_.gameObject.SetActive(false);
				}
				break;

			case DerbyState.FLYING :
				{
					// The distance meter shows only during FLYING.
					_derbyUIRoot.derbyDefaultPanel_.distanceMeter_.SetActive(false);
				}
				break;	
				
			case DerbyState.INPLAY_END :
				break;	
			default :
				//do nothing
				break;
		}
	}

	/// <summary>
	/// Assigns only when the state differs, so asking for the current state makes no assignment.
	/// </summary>
	public static void SetState_Static(DerbyState state)
	{
		if(DerbyManager.self.state != state)
			DerbyManager.self.state = state;
	}

	/// <summary>
	/// Restores time, sound and camera before destroying this object immediately, which runs
	/// OnDestroy.
	/// </summary>
	public static void Quit()
	{
		UnitySingleton<TimeManager>.Instance.Reset();
		UnitySingleton<DerbySoundManager>.Instance.ClearCacheSound();
		CameraManager.Quit();
		UnityEngine.Object.DestroyImmediate(DerbyManager.self.gameObject);
	}

	/// <summary>
	/// Called by LoadResource once all objects exist; sets up the first pitcher card and both
	/// uniforms and clears the request and pause flags.
	/// </summary>
	public void InitGame()
	{
		_isRequest = false;
		_isPauseEnable = false;

		//강화 정보 세팅
		UnitySingleton<DerbyDataManager>.Instance.InitGame();

		//투수 정보 세팅
		pitcher.SetStuffInfo(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard.pitcher);

		_batter.Reset();
		_pitcher.Reset();

		int batterUniformIndex = DerbyUtils.GetBatterUniformIdx();
		int pitcherUniformIndex = DerbyUtils.GetPithcerUniformIdx(UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.pitcherCard.basic.index);
		_batter.SetUniform(batterUniformIndex);
		_pitcher.SetUniform(pitcherUniformIndex);

		_batter.SetLVEffect();

		UnitySingleton<DerbyDataManager>.Instance.SetAutoFocus(true);
	}

	#region Control
	/// <summary>
	/// Does nothing on a miss. On a hit the play moves to FLYING and the camera is chosen by
	/// priority: golden ball, then last chance, then every fifth home run.
	/// </summary>
	public void HitResult()
	{
		if(ball.IsHit())
		{
			ball.HitEffect();
			ball.SetFlyBall();
			SetState_Static(DerbyState.FLYING);

			if(ball.IsHitHomeRun())
			{
				pitcher.HomerunCeremony();

				if (_showEffGoldenBall)
				{
					CameraManager.SetState_Static(CameraState.GOLDENBALL_HOMERUN);
				}
				else if (_showEffLastChance)
				{
					CameraManager.SetState_Static(CameraState.LAST_PANG);
				}
				else
				{
					// One is added to count this hit: stored 9 gives 10 and SLIM_HOMERUN; stored
					// 10 gives 11 and SHAKE.
					int nowHomerunCount = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount + 1;

					if (nowHomerunCount >= 5 && nowHomerunCount % 5 == 0)
					{
						CameraManager.SetState_Static(CameraState.SLIM_HOMERUN);
					}
					else
					{
						CameraManager.SetState_Static(CameraState.SHAKE);
					}
				}
			}
			else
			{
				pitcher.OutCeremony();				
			}			
		}
	}

	/// <summary>
	/// The flag is set first so INPLAY_END stops calling here while the request is pending.
	/// </summary>
	public void RequestGameResult()
	{
		_isRequest = true;

		MaGuPacketLib.WebReqDerbyResult data = new MaGuPacketLib.WebReqDerbyResult();

		data.m_Content.goldBallHomerunCount = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.goldBallCount;
		data.m_Content.derbySeed = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo.seed;

        int count = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount;
        // One batting entry per home run, indices 0 to homerunCount - 1; zero home runs sends an
        // empty array.
        data.m_Content.battingDataList = new DerbyBattingData[count];
        for (int i = 0; i < count; ++i)
        {
            if (i >= count)
                break;
            DerbyBattingData batting = UnitySingleton<DerbyDataManager>.Instance.GetBattingData(i);
            data.m_Content.battingDataList[i] = batting;
        }
		UnitySingleton<Session>.Instance.Request(RequestType.HOMERUN_DERBY_RESULT, data);
	}

	/// <summary>
	/// Confirming resends the result; declining reboots to the Intro scene.
	/// </summary>
	void OnRetryResult(bool confirm)
	{
		_systemPopup = null;
		if(confirm)
		{
			RequestGameResult();
		}
		else
		{
            UnitySingleton<SceneManager>.Instance.ForceReboot("Intro");
        }
	}

    /// <summary>
    /// Leaves to the lobby whatever the popup answer.
    /// </summary>
    public void OnResultError(bool confirm)
    {
        _systemPopup = null;
        ClickExitBtn();
    }

	/// <summary>
	/// Only derby result responses are handled; 408, the HTTP request-timeout status, offers a
	/// retry.
	/// </summary>
	public void OnResponse(ResponsePacket resPacket)
	{
		if(resPacket.reqType == RequestType.HOMERUN_DERBY_RESULT)
		{
			if(resPacket.statusCode == 408)
			{
				_systemPopup = SystemPopup.Create(SystemPopup.Type.YESNO, 
					                                UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_ERROR_NET","Default"),
					                                UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_ERROR_RETRY","Default"), 
													OnRetryResult);
			}
			else
			{
				MaGuPacketLib.WebResDerbyResult data = UnitySingleton<NetManager>.Instance.ParsePacket<MaGuPacketLib.WebResDerbyResult>(resPacket);

                // An unparsable response ends the game with a popup that exits on OK.
                if (data == null)
                {
                    //getdata data null일시 팝업 띄워줌, ok일시 ClickExitBtn() 강제 실행
                    //실질적으로 누르면 바로 넘어감.
                     _systemPopup = SystemPopup.Create(SystemPopup.Type.OK, UnitySingleton<StringManager>.Instance.Get("DERBY_NAME", "Default"),
                                                            UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_ERROR_ABNORMAL_EXIT", "Default"), OnResultError);
                     state = DerbyState.END_GAME;
                    return;
                }

                // Code 0 stores the result, adds the received money to the user's and opens the
                // result panel; other codes show the code in the error popup.
                if(data.nResultCode == 0)
				{
					UnitySingleton<DerbyDataManager>.Instance.DerbyResultInfo = data;
					UnitySingleton<Session>.Instance.LoginUser.UpdateGameMoney(UnitySingleton<Session>.Instance.LoginUser.gameMoney + data.gunnyReceived);
					state = DerbyState.GAME_RESULT;
				}
				else
				{
					_systemPopup = SystemPopup.Create(SystemPopup.Type.OK, 
						                                UnitySingleton<StringManager>.Instance.Get("DERBY_NAME","Default"),
						                                string.Format(UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_ERROR_ABNORMAL_EXIT","Default")+"\n({0})",data.nResultCode),
									                    OnResultError);
					state = DerbyState.END_GAME;
				}

			}
		}
	}

	/// <summary>
	/// Returns early once the UI exists; the UI is unparented and placed at y -2000.
	/// </summary>
	private void LoadUIResource()
	{
		if (null != goDerbyUI)
		{
			return;
		}

		GameObject goUIResource = ResourceLoader.Load<GameObject>("Prefab/InGame/UI_Derby");
		if (null != goUIResource)
		{
			goDerbyUI = UnityEngine.Object.Instantiate(goUIResource) as GameObject;
			goDerbyUI.transform.parent = null;
			goDerbyUI.transform.localPosition = new Vector3(0.0f, -2000.0f, 0.0f);
			goDerbyUI.transform.localRotation = Quaternion.identity;
		}
	}

	/// <summary>
	/// Yields after each step so the loading panel can redraw between loads; a prefab that fails to
	/// load leaves its field null.
	/// </summary>
	private IEnumerator LoadResource()
	{
		_processIndex = 0;
		_derbyUIRoot = this.goDerbyUI.GetComponentInChildren<DerbyUIRoot>();
		// The loading panel is pulled to z -500 and shown before any prefab loads.
		_derbyUIRoot.derbyLoadingPanel_.transform.localPosition = new Vector3(0.0f, 0.0f, -500.0f);
		_derbyUIRoot.derbyLoadingPanel_.gameObject.SetActive(true);
		yield return null;

		_processIndex++;
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		GameObject obj = null;
		
		obj = ResourceLoader.Load<GameObject>("InGame_Stadium/Prefab/MO_SKYLAND");		
		if(obj != null)
		{
			UnityEngine.GameObject.Instantiate(obj);
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_Stadium/Prefab/MO_MA9DOME");
		if(obj != null)
		{
			GameObject stadium = UnityEngine.Object.Instantiate(obj) as GameObject;
			//스테이디움 임시 각도
			stadium.transform.localEulerAngles = new Vector3(0, 180, 0);
			stadium.transform.position = Vector3.zero;
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_Ball/Prefab/Ball");
		if(obj != null)
		{
			_ball = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<Ball>();
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_Ball/Prefab/BatBall");
		if(obj != null)
		{
			_batBall = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<BatBall>();		
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_Character/Prefab/Pitcher");
		if(obj != null)
		{
			_pitcher = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<PitcherPlayer>();
			// The first pitcher uses SetInfo(false); the second, in INPLAY_END, uses
			// SetInfo(true).
			_pitcher.SetInfo(false); // - temp
			_pitcher.SetSkin(); // - temp
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_Character/Prefab/Batter");
		if(obj != null)
		{
			_batter = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<BatterPlayer>();
			_batter.SetInfo(); // - temp
			_batter.SetSkin(); // - temp
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame_BattingGuide/BattingGuide");
		if(obj != null)
		{
			_battingGuide = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<BattingGuide>();
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		obj = ResourceLoader.Load<GameObject>("InGame/EffectManager");
		if(obj != null)
		{
			_effectManager = (UnityEngine.Object.Instantiate(obj) as GameObject).GetComponent<EffectManager>();
			// Effects are created here because GAME_READY and PITCHER_READY generate them through
			// effectManager.
			_effectManager.CreateEffects();
			_processIndex += 1;
		}
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		UnitySingleton<DerbySoundManager>.Instance.LoadCacheSound();

		// InitGame needs the pitcher and batter spawned above; each panel is initialized and then
		// hidden until SwitchPanel shows it.
		InitGame();		
		_derbyUIRoot.derbyIntroPanel_.InitPanel();
		_derbyUIRoot.derbyIntroPanel_.gameObject.SetActive(false);
		_derbyUIRoot.derbyMatchPanel_.InitPanel();
		_derbyUIRoot.derbyMatchPanel_.gameObject.SetActive(false);
		_derbyUIRoot.derbyDefaultPanel_.InitPanel();
		_derbyUIRoot.derbyDefaultPanel_.gameObject.SetActive(false);
		_derbyUIRoot.derbyPausePanel_.InitPanel();
		_derbyUIRoot.derbyPausePanel_.gameObject.SetActive(false);
		_derbyUIRoot.derbyResultPanel_.InitPanel();
		_derbyUIRoot.derbyResultPanel_.gameObject.SetActive(false);
		_derbyUIRoot.derbyEffectPanel_.InitPanel();
		_derbyUIRoot.derbyEffectPanel_.gameObject.SetActive(false);

		_processIndex++;
		_derbyUIRoot.derbyLoadingPanel_.SetLoadPercentage(_processIndex, _totalProcess);
		yield return null;

		_derbyUIRoot.SetUIConstrained();

		// Loading ends by switching to GAME_INTRO, which also triggers OnExitState for
		// RESOURCE_LOADING.
		SetState_Static(DerbyState.GAME_INTRO);
		
		UnitySingleton<AudioManager>.Instance.SetBGMPlayer(false);
		UnitySingleton<AudioManager>.Instance.PlayBGM("BattleMode_Simul_BGM", true);
	}
	#endregion

	#region UI Btn Event Handler 

	/// <summary>
	/// Ignored while a popup is open or pause is not allowed; otherwise toggles pause or resume
	/// depending on whether panels_[4] is active.
	/// </summary>
	public void ClickEscape()
	{
		if((_systemPopup == null) && _isPauseEnable)
		{
			if(_derbyUIRoot.panels_[4].activeSelf)
			{
				ClickResumeBtn();
			}
			else
			{
				ClickPauseBtn();
			}
		}
	}

	public void ClickQuitBtn()
	{
	}

	/// <summary>
	/// Jumps straight to the matchup state.
	/// </summary>
	public void ClickPitchBtn()
	{
		//임시 피칭 시작버튼.
		state = DerbyState.GAME_MATCHUP;
	}

	public void ClickResetBtn()
	{
	}

	public void ClickSwingBtn()
	{
		batter.Swing();
	}

	/// <summary>
	/// Confirming the matchup starts GAME_READY.
	/// </summary>
	public void ClickMatchUpOKBtn()
	{
		state = DerbyState.GAME_READY;
	}

	public void ClickPauseBtn()
	{
		_derbyUIRoot.SwitchPanel(UIPanelKind.PAUSE);
		// Scaled time stops until resume or exit sets it back to 1.
		Time.timeScale = 0.0f;
	}

	public void ClickResumeBtn()
	{
		_derbyUIRoot.SwitchPanel(UIPanelKind.DEFAULT);
		Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Time scale is restored here too, so a game left while paused does not carry 0 into the next
	/// scene.
	/// </summary>
	public void ClickExitBtn()
	{
		CameraManager.SetState_Static(CameraState.NONE);
		//게임 강제 종료 되도 invoke 안됐던 것.
		Time.timeScale = 1.0f;
		ClickResultOKBtn();
	}

	/// <summary>
	/// Clears the bottom home run effect and result effects, covers the screen and loads the derby
	/// lobby scene.
	/// </summary>
	public void ClickResultOKBtn()
	{
		_derbyUIRoot.derbyEffectPanel_.ShowHomerunEffBottom(0);
		_derbyUIRoot.derbyResultPanel_.SetActiveFalseResultEffect();

		_derbyUIRoot.ShowLoadingBlack(true);

		UnitySingleton<SceneManager>.Instance.Next("HomerunDerbyLobby", false);
	}

	public void ShowLoadingBlack (bool isOn)
	{
		_derbyUIRoot.ShowLoadingBlack(isOn);
	}

	#endregion

	/// <summary>
	/// True only once: when the home run count equals PITCHER_CHANGE_COUNT and no change has
	/// happened yet.
	/// </summary>
	bool IsChangePitcher()
	{
		if(_isPitcherChange == false
		   && UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData.homerunCount == DerbyFuncs.PITCHER_CHANGE_COUNT)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
}
