/*
 * Runs the derby batter as a three-state machine on DerbyPlayer (IDLE, TAKEBACK, SWING), where
 * entering a state through OnEnterState plays the left- or right-handed clip for it. Entering
 * SWING also spawns the swing effect, plays the swing sound, swings DerbyManager.ball for this
 * side and asks DerbyManager for the hit result. SetInfo reads the batter card and picks the side,
 * so it must run before SetSkin, which places the bats, helmets and body from that side. For a
 * switch hitter SetInfo reads the pitcher's hand, so the pitcher must be set up first.
 */
using UnityEngine;

using MaGuPacketLib.Enum;

public class BatterPlayer : DerbyPlayer<BatterState>
{
	public readonly Vector3 BATTING_POSITION_R = new Vector3(-0.75f, 0.0f, 0.4f);						// 우타석
	public readonly Vector3 BATTING_POSITION_L = new Vector3(0.75f, 0.0f, 0.4f);						// 좌타석

	#region Animation
	private enum BatterAnimation
	{
		IDLE_L = 0,
		IDLE_R,
		TAKEBACK_L,
		TAKEBACK_R,
		SWING_L,
		SWING_R,
		MAX,
	}
	#endregion

	/// <summary>
	/// MAX until the first PlayAnimation; Pause and Replay change the speed of whichever clip this
	/// names.
	/// </summary>
	private BatterAnimation _currentAnimation = BatterAnimation.MAX;

	/// <summary>
	/// Hides Component.transform inside this class and is filled in Awake.
	/// </summary>
	private Transform transform;

	public void Awake()
	{
		if(!isInitialized)
			InitState(BatterState.IDLE, false);

		transform = GetComponent<Transform>();
	}

	protected override void OnEnterState()
	{
		switch(state)
		{
		case BatterState.IDLE:
			PlayAnimation(isRightHand ? BatterAnimation.IDLE_R : BatterAnimation.IDLE_L, 0.2f);
			break;
		case BatterState.TAKEBACK:
			PlayAnimation(isRightHand ? BatterAnimation.TAKEBACK_R : BatterAnimation.TAKEBACK_L, 0.1f);
			break;
		case BatterState.SWING:
			PlayAnimation(isRightHand ? BatterAnimation.SWING_R : BatterAnimation.SWING_L, 0.05f);
			DerbyManager.effectManager.GenerateEffect(DerbyEffect.STA_SWING, transform, Vector3.zero, Quaternion.identity, 0.5f);
			UnitySingleton<DerbySoundManager>.Instance.PowerSwingSound();

			DerbyManager.ball.Swing(isRightHand);
			DerbyManager.Instance.HitResult();
			break;
		}
	}

	/// <summary>
	/// TakeBack only moves from IDLE and Swing only from TAKEBACK, so a Swing without a TakeBack
	/// first is ignored.
	/// </summary>
	public void TakeBack()
	{
		if(state == BatterState.IDLE)
			state = BatterState.TAKEBACK;
	}

	public void Swing()
	{
		if(state == BatterState.TAKEBACK)
			state = BatterState.SWING;
	}

	public void Reset()
	{
		state = BatterState.IDLE;
	}

	public void SetInfo()
	{
		BatterCard card = DerbyDataManager.Instance.GetDerbyGameInfo.batterCard;

		mainBat = (eCardBats)card.basicInfo.mainBats;
		race = (eRace)card.basicInfo.race;
		eye = (eEyeShape)card.basicInfo.eyeType;
		isHome = true;

		// Example: a switch hitter facing a right-handed pitcher bats left-handed; every other bat
		// type except CardBats_LEFT bats right-handed.
		if(mainBat == eCardBats.CardBats_SWITCH)
			isRightHand = !DerbyManager.pitcher.isRightHand;				// 스위치 타자는 투수의 반대 타석
		else
			isRightHand = (mainBat != eCardBats.CardBats_LEFT);
	}

	public void SetSkin()
	{
		SetFace(race);

		bat_R.SetActive(isRightHand);
		bat_L.SetActive(!isRightHand);
		helmet_L.SetActive(isRightHand);
		helmet_R.SetActive(!isRightHand);

		transform.position = isRightHand ? BATTING_POSITION_R : BATTING_POSITION_L;
		transform.localEulerAngles = Vector3.zero;
	}

	// 강화 5 ~ 7 레벨 타자의 몸 효과
	public void SetLVEffect()
	{
		int level = DerbyDataManager.Instance.GetDerbyGameInfo.batterCard.enchant.level;
		if(level < 5)
			return;

		// Level 5 gives LV_5 and level 7 gives LV_5 + 2; levels above PlayerCard.MAX_LEVEL reuse
		// that level's effect.
		DerbyEffect effect = DerbyEffect.LV_5 + (Mathf.Min(level, PlayerCard.MAX_LEVEL) - 5);
		DerbyManager.effectManager.GenerateEffect(effect, transform, Vector3.zero, Quaternion.identity, 0f);
	}

	#region Utility Functions

	private void PlayAnimation(BatterAnimation anim, float fadingTime = 0.0f)
	{
		animation.CrossFade(GetAnimationName(anim), fadingTime);
		_currentAnimation = anim;
	}

	public override void Pause()
	{
		base.Pause();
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

	private string GetAnimationName(BatterAnimation anim)
	{
		switch(anim)
		{
		case BatterAnimation.IDLE_L: return "Batter_Idle_L";
		case BatterAnimation.IDLE_R: return "Batter_Idle_R";
		case BatterAnimation.TAKEBACK_L: return "Batter_TakeBack_L";
		case BatterAnimation.TAKEBACK_R: return "Batter_TakeBack_R";
		case BatterAnimation.SWING_L: return "Batter_Swing_L";
		case BatterAnimation.SWING_R: return "Batter_Swing_R";
		}
		return string.Empty;
	}
	#endregion
}
