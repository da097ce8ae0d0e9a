/*
 * Holds one home run derby session: the setup chosen before play, the current pitch difficulty,
 * the running score, the record info from the server, and a record of each swing. SetGameInfo
 * fills the setup and seeds Unity's random generator. InitGame resets score, pitch info, swing
 * records and the result object, then loads the difficulty for zero home runs. During play,
 * SetGameData takes each hit result, UpdatePitchInfo refreshes difficulty from the new home run
 * count, and AddBattingData stores swing details for lookup. The Get properties return struct
 * copies, so changing a returned value does not change the stored one.
 */
using System.Collections.Generic;
using UnityEngine;
using MaGuPacketLib;
using MaGuPacketLib.PktStruct;
using MaGuPacketLib.Enum;

public class DerbyDataManager : UnitySingleton<DerbyDataManager> {

	private bool _isFreePlay;

	public bool IsFreePlay { get { return _isFreePlay; } }

	private WebResDerbyResult _derbyResultInfo;

	public WebResDerbyResult DerbyResultInfo {
		get { return _derbyResultInfo; }
		set { _derbyResultInfo = value; }
	}
	

	#region 경기 초기화 값
	/// <summary>
	/// Setup for one session. Clear expects buffItem to hold at least four entries and leaves the
	/// card fields untouched.
	/// </summary>
	public struct DerbyGameInfo {
		public BatterCard batterCard;
		public PlayerCardInfo pitcherCard;
		public PlayerCardInfo pitcherCard2;
		public bool[] buffItem;
		public int groundIdx;
		public int weatherType;
		public int windSpeed;
		public eDirection windDir;
		public uint seed;
		public bool isAutoFocus;

		public void Clear() {
			buffItem[0] = false;
			buffItem[1] = false;
			buffItem[2] = false;
			buffItem[3] = false;
			groundIdx = 0;
			weatherType = 0;
			windSpeed = 0;
			windDir = eDirection.DIR_NONE;
			seed = 0;
			isAutoFocus = false;
		}
	}
	private DerbyGameInfo _derbyGameInfo;
	/// <summary>
	/// Returns a copy, but the buffItem array inside it is still the same array object.
	/// </summary>
	public DerbyGameInfo GetDerbyGameInfo { get { return _derbyGameInfo; } }

	/// <summary>
	/// Pitch difficulty limits, filled from the difficulty table by UpdatePitchInfo.
	/// </summary>
	public struct DerbyPitchInfo {
		public int rateMin;
		public int rateMax;
		public int stuffNum;
		public int locationType;

		public void Clear() {
			rateMin = 0;
			rateMax = 0;
			stuffNum = 0;
			locationType = 0;
		}
	}
	private DerbyPitchInfo _derbyPitchInfo;
	public DerbyPitchInfo GetDerbyPitchInfo { get { return _derbyPitchInfo; } }

	// 경기화면 스코어 초기화 값
	public struct DerbyGameData {
		public int _pitcherLevel;				// 투수 레벨
		public int _homerunCount;				// 홈런 카운트
		public int _goldBallCount;				// 골든볼 카운트
		public int _outCount;					// 아웃 카운트
		public int totalPoint;					// 총 점수
		public float maxDistance;				// 최대 거리

		public float curDistance;				// 현재거리
		public bool isNewRecord;				// new 레코드 갱신
		public bool isOutBonus;					// 아웃시 보너스
		public bool isGoldenballBonus;			// 골든볼 보너스
		public eHitZoneType hitZoneType;		// 히트 존

		public int pitcherLevel {
			get { return _pitcherLevel; }
			set { _pitcherLevel = value; }
		}
		public int homerunCount {
			get { return _homerunCount; }
			set { _homerunCount = value; }
		}
		public int goldBallCount {
			get { return _goldBallCount; }
			set { _goldBallCount = value; }
		}
		public int outCount {
			get { return _outCount; }
			set { _outCount = value; }
		}

		/// <summary>
		/// Clear starts the pitcher at level 1, and PitcherLevelUp counts up from there.
		/// </summary>
		public void Clear() {
			pitcherLevel = 1;
			homerunCount = 0;
			goldBallCount = 0;
			outCount = 0;
			totalPoint = 0;
			maxDistance = 0;
			curDistance = 0;
			isNewRecord = false;
			isOutBonus = false;
			isGoldenballBonus = false;
			hitZoneType = eHitZoneType.HIT_ZONE_POWER_CENTER;
		}
	}
	private DerbyGameData _derbyGameData;
	public DerbyGameData GetDerbyGameData { get { return _derbyGameData; } }

	// 홈런 더비 랭킹, 개인 기록 정보
	private DERBY_INFO _totalRecordInfo;
	public DERBY_INFO TotalRecordInfo {
		get {
			return _totalRecordInfo;
		}

		set {
			_totalRecordInfo = value;
		}
	}

	private DERBY_CAREER_INFO _myRecordInfo = new DERBY_CAREER_INFO();
	public DERBY_CAREER_INFO MyRecordInfo {
		get {
			return _myRecordInfo;
		}
		set {
			_myRecordInfo = value;
		}
	}

	//서버 인터페이스 배팅정보
	private Dictionary<int, DerbyBattingData> _derbyBattingMap = new Dictionary<int, DerbyBattingData>();
	#endregion

	/// <summary>
	/// Builds the session setup from a batter slot and table ids. pitcher needs at least two ids,
	/// and items needs at least two flags for the buff checks. The batter card is cloned and its
	/// status is recomputed for the derby before each +2 buff is applied, so calling this again
	/// does not stack the bonus. In free play a zero seed is replaced by a random one; a given seed
	/// then makes later Random draws repeatable.
	/// </summary>
	public void SetGameInfo(int batter, uint[] pitcher, int ground, int weather, uint seed, bool[] items, bool freePlay) {
		_isFreePlay = freePlay;
		_derbyGameInfo.batterCard = UnitySingleton<CardManager>.Instance.GetBatterCardFromSlotIndex(batter).Clone();
		_derbyGameInfo.pitcherCard = UnitySingleton<TableManager>.Instance.GetCardInfo((int)pitcher[0], 0);
		_derbyGameInfo.pitcherCard2 =UnitySingleton<TableManager>.Instance.GetCardInfo((int)pitcher[1], 0);
		// The caller's array is stored by reference, so later changes to it change the buff flags.
		_derbyGameInfo.buffItem = items;
		_derbyGameInfo.groundIdx = ground;
		_derbyGameInfo.weatherType = weather;
		_derbyGameInfo.seed = seed;

		int index = _derbyGameInfo.batterCard.basicInfo.index;
		int slotIdx = _derbyGameInfo.batterCard.slotIdx;
		ulong UID = _derbyGameInfo.batterCard.uniqueId;
		_derbyGameInfo.batterCard.status = AbilityUtil.GetBatterStatusForHomerunDerby(index, slotIdx, UID);

		if (EnablePowerBuff()) {
			_derbyGameInfo.batterCard.status.power += 2;
		}

		if (EnableContactBuff()) {
			_derbyGameInfo.batterCard.status.contact += 2;
		}

		if (freePlay && seed == 0) {
			// GetRandomSeed draws from Random before the reseed below and gives a value from 0 to
			// 9999.
			seed = GetRandomSeed();
		}
		
		Random.seed = (int)seed;
	}

	public void SetPitchInfo(int min, int max, int stuff, int location) {
		_derbyPitchInfo.rateMin = min;
		_derbyPitchInfo.rateMax = max;
		_derbyPitchInfo.stuffNum = stuff;
		_derbyPitchInfo.locationType = location;
	}

	/// <summary>
	/// Records one hit result, clearing the three flags first so they describe only this hit. The
	/// out count read before the update decides the points: lastOutCount is set at 10 or more outs,
	/// and isOutBonus at one or more. Only HOMERUN and Slim HOMERUN score; every other result adds
	/// an out. Example: with 3 outs, a gold home run of 120 m against a best of 110 adds
	/// GetPoint(true, false, 3, 120), raises both counts, and sets isNewRecord with a new best of
	/// 120.
	/// </summary>
	public void SetGameData(eHitBallType result, bool isGold, float distance) {
		_derbyGameData.isNewRecord = false;
		_derbyGameData.isOutBonus = false;
		_derbyGameData.isGoldenballBonus = false;

		int outCount = _derbyGameData.outCount;
		bool lastOutCount = (outCount >= 10) ? true : false;

		if (result == eHitBallType.Ball_HOMERUN || result == eHitBallType.Ball_Slim_HOMERUN) {
			_derbyGameData.totalPoint += DerbyFuncs.GetPoint(isGold, lastOutCount, outCount, distance);
		}

		_derbyGameData.isOutBonus = (outCount > 0) ? true : false;

		switch (result) {
			case eHitBallType.Ball_Slim_HOMERUN:
			case eHitBallType.Ball_HOMERUN:
				_derbyGameData.homerunCount++;

				if (isGold) {
					_derbyGameData.isGoldenballBonus = true;
					_derbyGameData.goldBallCount++;
				}

				_derbyGameData.curDistance = distance;
				// The test is strictly greater, so tying the best distance is not a new record.
				if (_derbyGameData.curDistance > _derbyGameData.maxDistance) {
					_derbyGameData.isNewRecord = true;
					_derbyGameData.maxDistance = _derbyGameData.curDistance;
				}
				break;
			default:
				_derbyGameData.outCount++;
				break;
		}

	}

	public void SetHitZoneType(eHitZoneType type) {
		_derbyGameData.hitZoneType = type;
	}

	public void SetAutoFocus(bool enable) {
		_derbyGameInfo.isAutoFocus = enable;
	}

	public void PitcherLevelUp() {
		_derbyGameData.pitcherLevel += 1;
	}

	/// <summary>
	/// The game data is cleared before UpdatePitchInfo, so difficulty is looked up for zero home
	/// runs.
	/// </summary>
	public void InitGame() {
		_derbyPitchInfo.Clear();
		_derbyGameData.Clear();
		_derbyBattingMap.Clear();
		_derbyResultInfo = new WebResDerbyResult();
		UpdatePitchInfo();
	}

	public void UpdatePitchInfo() {
		// Difficulty is keyed by the home run count, so calling this after SetGameData steps
		// difficulty up as home runs accumulate.
		DerbyDifficultyInfo derbyInfo = UnitySingleton<TableManager>.Instance.GetDerbyDifficultyInfo(_derbyGameData.homerunCount);
		SetPitchInfo(derbyInfo.rate_min, derbyInfo.rate_max, derbyInfo.stuff, derbyInfo.location);
	}

	/// <summary>
	/// Stores one swing keyed by its home run count. Dictionary.Add throws when the key is already
	/// present, so each count can be stored once until InitGame clears the map.
	/// </summary>
	public void AddBattingData(bool isRight, int con, int pow, int stuff, int swingTiming,
		int hitZone, int homerunCount, int outCount, uint seed, float movement, float ballSpeed, float flyDistance,
		BallFuncs.vector3 sPos, BallFuncs.vector3 ePos)
	{
		DerbyBattingData d = new DerbyBattingData();

		d.isRight = isRight;
		d.con = con;
		d.pow = pow;
		d.stuff = stuff;
		d.swingTiming = swingTiming;
		d.hitZone = hitZone;
		d.homerunCount = homerunCount;
		d.seed = seed;
		d.outCount = outCount;
		d.movement = movement;
		d.ballSpeed = ballSpeed;
		d.flyDistance = flyDistance;
		d.sPos = sPos;
		d.ePos = ePos;

		_derbyBattingMap.Add(homerunCount, d);
	}

	/// <summary>
	/// Returns the stored swing for that home run count, or a fresh record with swingTiming 0 when
	/// none was stored.
	/// </summary>
	public DerbyBattingData GetBattingData(int homerunCount) {
		DerbyBattingData d = new DerbyBattingData();

		if (_derbyBattingMap.TryGetValue(homerunCount, out d))
		{
			return d;
		}

		d = new DerbyBattingData();
		d.swingTiming = 0;

		return d;
	}

	public uint GetRandomSeed() {
		uint seed = (uint)Random.Range(0, 10000);
		return seed;
	}

	public bool EnablePowerBuff() {
		return _derbyGameInfo.buffItem[0];
	}

	public bool EnableContactBuff() {
		return _derbyGameInfo.buffItem[1];
	}

	/// <summary>
	/// True when the fly record's team name or any of the hr, season or total records is null.
	/// </summary>
	public bool CheckNullDerbyTotalRecordInfo() {
		bool isNull = false;

		if (_totalRecordInfo.fly_record.TeamName == null ||
					_totalRecordInfo.hr_record == null ||
					_totalRecordInfo.season_record == null ||
					_totalRecordInfo.total_record == null)
		{
			isNull = true;
		}

		return isNull;
	}
}
