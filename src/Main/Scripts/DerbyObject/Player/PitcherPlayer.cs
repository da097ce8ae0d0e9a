/*
 * Drives the pitcher character through a pitch. SetPosition moves it from IDLE to SETPOSITION,
 * where SetPitchInfo rolls the pitch, and Pitch moves it to PITCHING, where the ball is released
 * one second later with that PitchingInfo and the stuff table entry. The ceremony states play a
 * random reaction clip and facial expression. Setup order matters: Awake allocates the stuff slots
 * and caches child transforms, and SetInfo sets handedness from the card's throwing style. SetSkin
 * then uses that handedness to choose the glove and the hand bone that holds the ball.
 * SetStuffInfo must run before the first SETPOSITION so that stuffinfo is loaded.
 */
using UnityEngine;

using MaGuPacketLib.Enum;

public class PitcherPlayer : DerbyPlayer<PitcherState>
{
	public readonly Vector3 PITCHING_POSITION = new Vector3(0.0f, 0.4f, 18.44f);							// 피칭 포지션
	/// <summary>
	/// Number of stuff slots; the slot array is sized to it and the drawable stuff count is capped
	/// at it.
	/// </summary>
	public readonly int MAX_STUFF_NUM = 6;

	#region Animation
	private enum PitcherAnimation
	{
		IDLE_L = 0,
		IDLE_R,
		PITCHING_OVER_L,
		PITCHING_OVER_R,
		PITCHING_SIDE_L,
		PITCHING_SIDE_R,
		PITCHING_UNDER_L,
		PITCHING_UNDER_R,
		SET_POSITION_L,
		SET_POSITION_R,
		TO_SET_POSITION_L,
		TO_SET_POSITION_R,
		OUT_CEREMONY_01,
		OUT_CEREMONY_02,
		OUT_CEREMONY_03,
		OUT_CEREMONY_04,
		HOMERUN_CEREMONY_01,
		HOMERUN_CEREMONY_02,
		HOMERUN_CEREMONY_03,
		HOMERUN_CEREMONY_04,
		HOMERUN_CEREMONY_05,
		HOMERUN_CEREMONY_06,
		HOMERUN_CEREMONY_07,
		HOMERUN_CEREMONY_08,
		HOMERUN_CEREMONY_09,
		MAX,
	}
	#endregion

	/// <summary>
	/// Starts at MAX, which has no clip name; PlayAnimation updates it only after a named clip is
	/// cross-faded, and Pause and Replay use it to find the playing clip.
	/// </summary>
	private PitcherAnimation _currentAnimation = PitcherAnimation.MAX;

	private Transform transform;
	private GameObject _grabHand;
	/// <summary>
	/// Filled by SetStuffInfo; slot 0 is the default stuff and the fallback in GetStuff.
	/// </summary>
	private StuffStatus[] _stuffStatus;

	private PitchingInfo info;
	private StuffInfo stuffinfo;
	public StuffInfo GetStuffInfo { get { return stuffinfo;}}

	/// <summary>
	/// Every transform under this object, cached in Awake and searched by SetSkin for the throwing
	/// hand bone.
	/// </summary>
	private Transform[] childs;

	public void Awake()
	{
		if(!isInitialized)
			InitState(PitcherState.IDLE, false);
			
		transform = GetComponent<Transform>();
		childs = GetComponentsInChildren<Transform>();

		_stuffStatus = new StuffStatus[MAX_STUFF_NUM];
		for(int i=0; i<MAX_STUFF_NUM; i++)
			_stuffStatus[i] = new StuffStatus();
		
		info = new PitchingInfo();
	}

	protected override void OnEnterState () 
	{
		switch(state)
		{
		case PitcherState.IDLE:
			if(isRightHand)
			{
				PlayAnimation(PitcherAnimation.IDLE_R, 0.2f);
			}
			else
			{
				PlayAnimation(PitcherAnimation.IDLE_L, 0.2f);
			}
			break;
		case PitcherState.SETPOSITION:
			
			// The pitch is rolled here, before PITCHING, so info.endPos is already known when
			// PITCHING sets the batting guide's auto focus.
			SetPitchInfo();
			
			if(isRightHand)
			{
				PlayAnimation(PitcherAnimation.TO_SET_POSITION_R, 0.2f);
			}
			else
			{
				PlayAnimation(PitcherAnimation.TO_SET_POSITION_L, 0.2f);
			}
			break;
		case PitcherState.PITCHING:
			if(DerbyDataManager.Instance.GetDerbyGameInfo.isAutoFocus)
			{
				DerbyManager.battingGuide.SetAutoFocus(info.endPos);
				
				// The effect target is the hitting zone raised by 0.67 on y and moved onto the
				// strike-zone plane on z.
				Vector3 v = DerbyManager.battingGuide.GetHittingZonePos();
				v.y += 0.67f;
				v.z = DerbyFuncs.SZONE_Z;
				
				DerbyManager.effectManager.SetTargetInEffectPostion(v);
			}
			
			// The throwing style picks one of six pitching clips; any other mainBat value plays
			// none.
			switch(mainBat)
			{
			case eCardBats.CardBats_RIGHTOVER:
				PlayAnimation(PitcherAnimation.PITCHING_OVER_R, 0.1f);
				break;
			case eCardBats.CardBats_LEFTOVER:
				PlayAnimation(PitcherAnimation.PITCHING_OVER_L, 0.1f);
				break;
			case eCardBats.CardBats_RIGHTSIDE:
				PlayAnimation(PitcherAnimation.PITCHING_SIDE_R, 0.1f);
				break;
			case eCardBats.CardBats_LEFTSIDE:
				PlayAnimation(PitcherAnimation.PITCHING_SIDE_L, 0.1f);
				break;
			case eCardBats.CardBats_RIGHTUNDER:
				PlayAnimation(PitcherAnimation.PITCHING_UNDER_R, 0.1f);
				break;
			case eCardBats.CardBats_LEFTUNDER:
				PlayAnimation(PitcherAnimation.PITCHING_UNDER_L, 0.1f);
				break;
			}
			break;
		case PitcherState.OUT_CEREMONY:
			// A fly distance over 30 always uses OUT_CEREMONY_04. Otherwise Random.Range(12, 14)
			// returns 12 or 13, and adding 1 gives OUT_CEREMONY_02 or OUT_CEREMONY_03.
			if(DerbyManager.ball.GetFlyDistance() > 30.0f)
				PlayAnimation(PitcherAnimation.OUT_CEREMONY_04);
			else
				PlayAnimation((PitcherAnimation)(Random.Range((int)PitcherAnimation.OUT_CEREMONY_01, (int)PitcherAnimation.OUT_CEREMONY_03) + 1));
			break;
		case PitcherState.HOMERUN_CEREMONY:
			// Random.Range(16, 24) returns 16 to 23, so adding 1 selects HOMERUN_CEREMONY_02
			// through HOMERUN_CEREMONY_09.
			PlayAnimation((PitcherAnimation)(Random.Range((int)PitcherAnimation.HOMERUN_CEREMONY_01, (int)PitcherAnimation.HOMERUN_CEREMONY_09) + 1));
			break;
		}
	}

	protected override void OnUpdateState() 
	{
		switch(state) 
		{
		case PitcherState.IDLE:
			// While held, the ball is pinned each frame to a fixed offset in the hand bone's local
			// space, so SetSkin must have set _grabHand before this state updates.
			DerbyManager.ball.SetPos(_grabHand.transform.TransformPoint(-0.17f, 0.11f, 0.0f));
			break;
		case PitcherState.SETPOSITION:
			DerbyManager.ball.SetPos(_grabHand.transform.TransformPoint(-0.17f, 0.11f, 0.0f));
			break;
		case PitcherState.PITCHING:

			// One second into PITCHING the ball's current position in the hand becomes the start
			// point. It is then unparented so it moves freely, and the batter and batting guide
			// are started toward the same end point.
			if(stateElapsedTime > 1.0f)
			{
				info.startPos = DerbyManager.ball.GetPos();
				DerbyManager.ball.transform.parent = null;
				DerbyManager.ball.Pitch(info, stuffinfo);
				DerbyManager.batter.TakeBack();

				DerbyManager.battingGuide.Init(info.endPos);

				state = PitcherState.AFTER_PITCHING;
			}
			else
				DerbyManager.ball.SetPos(_grabHand.transform.TransformPoint(-0.17f, 0.11f, 0.0f));
			break;
		case PitcherState.AFTER_PITCHING:
			break;
		case PitcherState.OUT_CEREMONY:
		case PitcherState.HOMERUN_CEREMONY:
			// The ceremony ends once the animation component reports that no clip is playing.
			if(animation.isPlaying == false)
				state = PitcherState.CEREMONY_END;
			break;
		// After two seconds the idle clip is cross-faded again on every frame, and PlayAnimation's
		// default branch resets the face; the pitcher stays in CEREMONY_END until Reset.
		case PitcherState.CEREMONY_END:
			//-- 제스쳐 다 끝나면 얼굴 모드 복구
			if(stateElapsedTime > 2.0f)
			{
				if(isRightHand)
				{
					PlayAnimation(PitcherAnimation.IDLE_R, 0.2f);
				}
				else
				{
					PlayAnimation(PitcherAnimation.IDLE_L, 0.2f);
				}
			}
			break;
		}
	}
	
	public void SetPosition() 
	{
		// Only IDLE can move to SETPOSITION and only SETPOSITION to PITCHING; the ceremony calls
		// and Reset switch from any state.
		if(state == PitcherState.IDLE)
			state = PitcherState.SETPOSITION;
	}

	public void Pitch()
	{
		if(state == PitcherState.SETPOSITION)
			state = PitcherState.PITCHING;
	}

	public void OutCeremony()
	{
		state = PitcherState.OUT_CEREMONY;
	}

	public void HomerunCeremony()
	{
		state = PitcherState.HOMERUN_CEREMONY;
	}

	public void Reset()
	{
		state = PitcherState.IDLE;
	}
	
	public void SetStuffInfo(PitcherStatus status)
	{
		// All six slots are cleared first so that slots past the new list hold no old stuff; a
		// status array with more than six entries would throw IndexOutOfRangeException below.
		for(int i = 0; i < MAX_STUFF_NUM; i++)
			_stuffStatus[i].Clear();

		for(int i = 0; i < status.stuff.Length; i++)
			_stuffStatus[i] = status.stuff[i];

		// Slot 0's table entry is the loaded stuffinfo until SetPitchInfo draws a different stuff.
		stuffinfo = TableManager.Instance.GetStuffInfo(_stuffStatus[0].index);
	}
	
	public void SetInfo(bool isElite) 
	{
		if(isElite) {
			mainBat = (eCardBats)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard2.basic.mainBats;
			race = (eRace)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard2.basic.race;
			eye = (eEyeShape)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard2.basic.eyeType;

		} else {
			mainBat = (eCardBats)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard.basic.mainBats;
			race = (eRace)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard.basic.race;
			eye = (eEyeShape)DerbyDataManager.Instance.GetDerbyGameInfo.pitcherCard.basic.eyeType;
		}

		// Only the three RIGHT throwing styles count as right-handed; every other value gives a
		// left-handed pitcher.
		if(mainBat == eCardBats.CardBats_RIGHTOVER || mainBat == eCardBats.CardBats_RIGHTSIDE || mainBat == eCardBats.CardBats_RIGHTUNDER)
			isRightHand = true;										// 우투 
		else
			isRightHand = false;									// 좌투 
	}

	private void SetPitchInfo()
	{
		info.Clear();
		// The location level picks a target zone, which the ball converts to a world end position.
		eHitZoneType location = GetLocation(DerbyDataManager.Instance.GetDerbyPitchInfo.locationType);
		info.endPos = DerbyManager.ball.GetLocationPos(location);
		//-- Default values
		var rateMin = DerbyDataManager.Instance.GetDerbyPitchInfo.rateMin;
		var rateMax = DerbyDataManager.Instance.GetDerbyPitchInfo.rateMax;
		int stuffIndex = 1;
		var stuffAbility = 100;
		GetStuff(ref stuffIndex, ref stuffAbility);
		
		// Reloads the table entry only when the drawn stuff differs from the loaded one; stuffinfo
		// must already have been set by SetStuffInfo.
		if(stuffinfo.index != stuffIndex)
			stuffinfo = TableManager.Instance.GetStuffInfo(stuffIndex);
		
		// Integer Random.Range excludes its maximum, so rateMin 5 and rateMax 8 give 5, 6 or 7,
		// that is, a degree of 50, 60 or 70.
		int degree = Random.Range(rateMin, rateMax) * 10;
		info.stuff = (eStuff)stuffinfo.index;
		info.stuffFuncType = (PitchingInfo.STUFF_FUNC_TYPE)stuffinfo.funcType;
		info.alpha = PitchInfo.GetAlphaVH(stuffinfo, stuffAbility, degree);
		info.ballSpeed = PitchInfo.GetSpeedStuffDegree(stuffinfo, stuffAbility, degree);
		info.attenuation = PitchInfo.GetAttenuation(stuffinfo, stuffAbility, degree);
		info.rotCount = PitchInfo.GetRotationCount(stuffinfo, stuffAbility, degree);
		// Ability times degree; for example, ability 80 at degree 60 gives 4800.
		info.movement = (int)(stuffAbility * degree);
		float flipDirection = (isRightHand) ? 1.0f : -1.0f;
		// Left-handed pitchers mirror the horizontal break by negating alpha.x; the swing values
		// below use the same sign.
		info.alpha.x *= flipDirection;
		
		// Swing applies only when the rolled degree exceeds the stuff's ignoreSwingDegree;
		// otherwise both swings are zero.
		if (degree > stuffinfo.ignoreSwingDegree)
		{
			info.bigSwingH = flipDirection * stuffinfo.bigSwing;
			info.smallSwingH = flipDirection * stuffinfo.smallSwing;
		}
		else
		{
			info.bigSwingH = 0.0f;
			info.smallSwingH = 0.0f;
		}
	}
	
	public void SetSkin()
	{
		SetFace(race);
		
		// The glove goes on the hand opposite the throwing hand.
		if (isRightHand)
		{
			glove_L.SetActive(true);
			glove_R.SetActive(false);
		}
		else
		{
			glove_L.SetActive(false);
			glove_R.SetActive(true);
		}
		
		transform.position = PITCHING_POSITION;
		transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);

		// Takes the first child whose name contains the throwing hand's bone name; if none
		// matches, _grabHand keeps its previous value.
		if(isRightHand)
		{
			for(int i = 0; i < childs.Length; i++)
			{
				if(childs[i].name.Contains("Bip01 R Hand"))
				{
					_grabHand = childs[i].gameObject;
					break;
				}
			}
		}
		else
		{
			for(int i = 0; i < childs.Length; i++)
			{
				if(childs[i].name.Contains("Bip01 L Hand"))
				{
					_grabHand = childs[i].gameObject;
					break;
				}
			}
		}
	}

	#region Utility Functions

	private void PlayAnimation(PitcherAnimation anim, float fadingTime = 0.0f, bool isQueued = false)
	{
		var animationName = GetAnimationName(anim);
		// An empty name, as for MAX, skips the cross-fade and leaves _currentAnimation unchanged,
		// but the face is still set below.
		if (animationName.Length > 0)
		{
			if(isQueued == false)
				animation.CrossFade(GetAnimationName(anim), fadingTime);
			else
				animation.CrossFadeQueued(GetAnimationName(anim), fadingTime);
			_currentAnimation = anim;
		}
		
		// Out ceremonies choose one of eight expressions and home-run ceremonies one of four, each
		// equally likely; every other animation restores the normal face.
		switch(anim)
		{
		case PitcherAnimation.OUT_CEREMONY_01:
		case PitcherAnimation.OUT_CEREMONY_02:
		case PitcherAnimation.OUT_CEREMONY_03:
		case PitcherAnimation.OUT_CEREMONY_04:
			var face = Random.Range(0, 8);
			switch(face) {
				case 0:
					ChangeFace(eFaceExp.FE_Confuse);
					break;
				case 1:
					ChangeFace(eFaceExp.FE_Cry);
					break;
				case 2:
					ChangeFace(eFaceExp.FE_Angry);
					break;
				case 3:
					ChangeFace(eFaceExp.FE_Pain);
					break;
				case 4:
					ChangeFace(eFaceExp.FE_Shame);
					break;
				case 5:
					ChangeFace(eFaceExp.FE_Absurdness);
					break;
				case 6:
					ChangeFace(eFaceExp.FE_Sorry);
					break;
				case 7:
					ChangeFace(eFaceExp.FE_Despair);
					break;
			}
			break;
		case PitcherAnimation.HOMERUN_CEREMONY_01:
		case PitcherAnimation.HOMERUN_CEREMONY_02:
		case PitcherAnimation.HOMERUN_CEREMONY_03:
		case PitcherAnimation.HOMERUN_CEREMONY_04:
		case PitcherAnimation.HOMERUN_CEREMONY_05:
		case PitcherAnimation.HOMERUN_CEREMONY_06:
		case PitcherAnimation.HOMERUN_CEREMONY_07:
		case PitcherAnimation.HOMERUN_CEREMONY_08:
		case PitcherAnimation.HOMERUN_CEREMONY_09:
			var face2 = Random.Range(0, 4);
			switch(face2) {
				case 0:
					ChangeFace(eFaceExp.FE_Cheer);
					break;
				case 1:
					ChangeFace(eFaceExp.FE_Over);
					break;
				case 2:
					ChangeFace(eFaceExp.FE_Confidence);
					break;
				case 3:
					ChangeFace(eFaceExp.FE_Relief);
					break;
			}
			break;
		default:
			ChangeFace(eFaceExp.FE_Normal);
			break;
		}
	}

	public override void Pause()
	{
		base.Pause();
		// Only when isPaused is set after base.Pause, the clip last started by PlayAnimation is
		// frozen at speed zero; Replay restores speed 1 the same way.
		if(isPaused == true)
		{
			animation[GetAnimationName(_currentAnimation)].speed = 0.0f;
		}
	}

	public override void Replay()
	{
		base.Replay();
		if(isPaused == false)
		{
			animation[GetAnimationName(_currentAnimation)].speed = 1.0f;
		}
	}

	private AnimationClip GetAnimationClip(PitcherAnimation anim)
	{
		return animation.GetClip(GetAnimationName(anim));
	}

	private string GetAnimationName(PitcherAnimation anim)
	{
		switch(anim)
		{
		case PitcherAnimation.IDLE_L: return "Pitcher_Idle_L";
		case PitcherAnimation.IDLE_R: return "Pitcher_Idle_R";
		case PitcherAnimation.PITCHING_OVER_L: return "Pitcher_Pitching_Over_L";
		case PitcherAnimation.PITCHING_OVER_R: return "Pitcher_Pitching_Over_R";
		case PitcherAnimation.PITCHING_SIDE_L: return "Pitcher_Pitching_Side_L";
		case PitcherAnimation.PITCHING_SIDE_R: return "Pitcher_Pitching_Side_R";
		case PitcherAnimation.PITCHING_UNDER_L: return "Pitcher_Pitching_Under_L";
		case PitcherAnimation.PITCHING_UNDER_R: return "Pitcher_Pitching_Under_R";
		case PitcherAnimation.SET_POSITION_L: return "Pitcher_SetPosition_L";
		case PitcherAnimation.SET_POSITION_R: return "Pitcher_SetPosition_R";
		case PitcherAnimation.TO_SET_POSITION_L: return "Pitcher_ToSetPosition_L";
		case PitcherAnimation.TO_SET_POSITION_R: return "Pitcher_ToSetPosition_R";
		case PitcherAnimation.OUT_CEREMONY_01: return "Pitcher_BaseOnBalls01";
		case PitcherAnimation.OUT_CEREMONY_02: return "Pitcher_BaseOnBalls02";
		case PitcherAnimation.OUT_CEREMONY_03: return "Pitcher_HitByPitch01";
		case PitcherAnimation.OUT_CEREMONY_04: return "Pitcher_HomeRunSeremony01";
		case PitcherAnimation.HOMERUN_CEREMONY_01: return "Pitcher_StrikeOut01";
		case PitcherAnimation.HOMERUN_CEREMONY_02: return "Pitcher_StrikeOut02";
		case PitcherAnimation.HOMERUN_CEREMONY_03: return "Pitcher_StrikeOut03";
		case PitcherAnimation.HOMERUN_CEREMONY_04: return "Runner_HomeIn01_After01";
		case PitcherAnimation.HOMERUN_CEREMONY_05: return "Runner_HomeIn01_After02";
		case PitcherAnimation.HOMERUN_CEREMONY_06: return "Runner_HomeIn01_After03";
		case PitcherAnimation.HOMERUN_CEREMONY_07: return "Runner_HomeIn01_After04";
		case PitcherAnimation.HOMERUN_CEREMONY_08: return "Runner_HomeIn01_After05";
		case PitcherAnimation.HOMERUN_CEREMONY_09: return "Runner_HomeIn01_After06";
		}
		return string.Empty;
	}

	/// <summary>
	/// Level 1 is always center. Level 2 is up or down at 1/2 each, level 3 is up, center or down
	/// at 1/3 each, and level 4 is one of four corners at 1/4 each. Any other level casts a random
	/// integer from 1 to 9 to eHitZoneType.
	/// </summary>
	private eHitZoneType GetLocation(int locationLevel)
	{
		eHitZoneType location = eHitZoneType.HIT_ZONE_CENTER;
		
		switch(locationLevel)
		{
		case 1:		location = eHitZoneType.HIT_ZONE_CENTER;		break;
		case 2:		int side2 = Random.Range(1, 3);		if(side2 == 1)	location = eHitZoneType.HIT_ZONE_UP;	else	location = eHitZoneType.HIT_ZONE_DOWN;		break;
		case 3:		int side3 = Random.Range(1, 4);		if(side3 == 1)	location = eHitZoneType.HIT_ZONE_UP;	else if(side3 == 2)	location = eHitZoneType.HIT_ZONE_CENTER;	else	location = eHitZoneType.HIT_ZONE_DOWN;		break;	
		case 4:		int side4 = Random.Range(1, 5);		if(side4 == 1)	location = eHitZoneType.HIT_ZONE_UP_RIGHT;	else if(side4 == 2)	location = eHitZoneType.HIT_ZONE_UP_LEFT;		else if(side4 == 3)	location = eHitZoneType.HIT_ZONE_DOWN_LEFT;	else	location = eHitZoneType.HIT_ZONE_DOWN_RIGHT;		break;
		default:	location = (eHitZoneType)Random.Range(1, 10);		break;
		}
		return location;
	}

	private void GetStuff(ref int stuffIdx, ref int stuffAbil)
	{
		// stuffNum from the pitch info limits which slots can be drawn, capped at MAX_STUFF_NUM.
		int stuffCount = DerbyDataManager.Instance.GetDerbyPitchInfo.stuffNum;
		
		if(stuffCount > MAX_STUFF_NUM)
			stuffCount = MAX_STUFF_NUM;
			
		// A slot is drawn uniformly from 0 to stuffCount minus 1, and a stuffCount of 0 yields
		// slot 0. If the slot's ability is below 60, slot 0 is used instead; for example, stuffNum
		// 3 drawing slot 2 with status 55 throws slot 0's stuff.
		var r = Random.Range(0, stuffCount);
		stuffIdx = _stuffStatus[r].index;
		stuffAbil = _stuffStatus[r].status;
		if(stuffAbil < 60)
		{
			stuffIdx = _stuffStatus[0].index;
			stuffAbil = _stuffStatus[0].status;
		}
	}
	#endregion
}
