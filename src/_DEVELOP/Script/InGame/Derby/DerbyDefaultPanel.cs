/*
 * Shows the in-game derby scoreboard with NGUI sprites and labels: out lamps, a 3 by 3 pitch
 * location grid, home run and golden ball counts, best distance, pitcher rate, stuff count and
 * level, weather and wind, and a distance meter. Values are pulled from DerbyDataManager through
 * its Get properties, so the panel shows whatever was last recorded there. InitPanel must run
 * before SetOutCount, because it creates the out effect that SetOutCount moves and replays.
 * InitPanel also lays out the lamps and grid, then refreshes every value. InitDistanceMeter starts
 * the meter and SetDistanceMeter feeds it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DerbyDefaultPanel : UnityBehaviour {
	public DerbyUIRoot derbyUIRoot_;

	public UISprite[] outCountSpr_;
	/// <summary>
	/// Grid cells lit for the current location type, numbered 0 to 8 row by row as
	/// SetPosPitchLocation lays them out.
	/// </summary>
	public List<int> _pitchLocaIndex = new List<int>();
	public UISprite[] pitchLocationSpr_;
	public UILabel homerunCount_;			// 홈런 카운트
	public UILabel distanceValue_;			// 총 거리
	public UILabel goldenBallCount_;		// 골든볼 카운트
	public UILabel pitcherLevel_;			// 투수 레벨

	public UILabel pitcherRate;					// 레이트
	public UILabel pitcherStuffCount_;			// 구종 개수

	public UISprite weatherSpr_;			// 날씨 스프라이트
	public UISprite windSpr_;				// 바람방향 스프라이트
	public UILabel windValue_;				// 풍속 값

	public Transform scroeBoardTran_;

	// 홈런 미터기
	public GameObject distanceMeter_;
	/// <summary>
	/// Highest value the meter has shown. _preDistance holds the value last written to the label,
	/// so the label is redrawn only on change.
	/// </summary>
	private int _curDistance;
	private int _preDistance = -1;
	public UILabel curDistanceLabel_;
	public UILabel maxDistanceLabel_;

	// 아웃 이펙트
	private GameObject _effOut;
	/// <summary>
	/// Out count for which the effect last played, so refreshing with an unchanged count does not
	/// replay it.
	/// </summary>
	private int _preOutCount = -1;
	/// <summary>
	/// Cached wait, reused by every OutEffectActiveFalse run instead of allocating a new one.
	/// </summary>
	private WaitForSeconds _timeOutEff = new WaitForSeconds(1.367f);

	public void OnDestroy() {
		derbyUIRoot_ = null;
	}

	/// <summary>
	/// Hides the out effect so it is not left showing while the panel is disabled.
	/// </summary>
	public void OnDisable() {
		if(_effOut != null) {
			_effOut.SetActive(false);
		}
	}

	public void InitPanel() {
		gameObject.SetActive(true);
		CreateOutEffect();

		SetPosOutCount();
		SetPosPitchLocation();
		RefreshScoreBoard();
		RefreshPitcherInfo();

		distanceMeter_.SetActive(false);
	}

	public void InitDistanceMeter(int maxDistance) {
		_curDistance = 0;
		_preDistance = 1;
		maxDistanceLabel_.text = string.Format("{0}m", maxDistance);
		maxDistanceLabel_.MakePixelPerfect();
	}

	/// <summary>
	/// The meter only rises, because lower values are ignored; for example, after 50, a value of 48
	/// is skipped and 52 is shown.
	/// </summary>
	public void SetDistanceMeter(int value) {
		if(_curDistance > value) {
			return;
		}

		_curDistance = value;
		if(_curDistance != _preDistance) {
			curDistanceLabel_.text = _curDistance.ToString();
			curDistanceLabel_.MakePixelPerfect();
			_preDistance = _curDistance;
		}
	}

	public void RefreshScoreBoard() {
		DerbyDataManager.DerbyGameData gameData = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData;
		SetHomerunCount(gameData.homerunCount);
		SetDistanceValue(gameData.maxDistance);
		SetTakeGoldenBallCount(gameData.goldBallCount);
		SetOutCount(gameData.outCount);
	}

	public void RefreshPitcherInfo() {
		DerbyDataManager.DerbyPitchInfo pitchInfo = UnitySingleton<DerbyDataManager>.Instance.GetDerbyPitchInfo;

		SetPitcherRate(pitchInfo.rateMin, pitchInfo.rateMax);
		SetPitcherStuffNum(pitchInfo.stuffNum);
		SetPitchLocation(pitchInfo.locationType);

		DerbyDataManager.DerbyGameData gameData = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameData;
		SetPitcherLevel(gameData.pitcherLevel);
	}

	/// <summary>
	/// Lights grid cells by location type: 1 lights the centre, 2 the top and bottom middle, 3 the
	/// middle column, 4 the four corners, and 9 every cell. Any other type lights the centre.
	/// </summary>
	public void SetPitchLocation(int type) {
		_pitchLocaIndex.Clear();
		switch (type) {
			case 1:
				_pitchLocaIndex.Add(4);
				break;
			case 2:
				_pitchLocaIndex.Add(1);
				_pitchLocaIndex.Add(7);
				break;
			case 3:
				_pitchLocaIndex.Add(1);
				_pitchLocaIndex.Add(4);
				_pitchLocaIndex.Add(7);
				break;
			case 4:
				_pitchLocaIndex.Add(0);
				_pitchLocaIndex.Add(2);
				_pitchLocaIndex.Add(6);
				_pitchLocaIndex.Add(8);
				break;
			case 9:
				for (int i = 0; i < 9; i++) {
					_pitchLocaIndex.Add(i);
				}
				break;
			default:
				_pitchLocaIndex.Add(4);
				break;
		}

		string spriteName = string.Empty;
		for(int i=0; i<pitchLocationSpr_.Length; ++i) {
			if(_pitchLocaIndex.Count == 0) {
				spriteName = "hrdg_lamp_level_on";
			} else if (_pitchLocaIndex.Contains(i)) {
				spriteName = "hrdg_lamp_level_on";
			}else {
				spriteName = "hrdg_lamp_level_off";
			}

			pitchLocationSpr_[i].spriteName = spriteName;
			pitchLocationSpr_[i].MakePixelPerfect();
		}
	}

	/// <summary>
	/// Lamps with an index below value are lit; for example, 3 lights lamps 0 to 2. When the count
	/// has changed, the effect moves onto the newest lit lamp and is toggled off and on to restart
	/// it; OutEffectActiveFalse hides it again. A value of 0 lights nothing and plays no effect.
	/// </summary>
	public void SetOutCount(int value) {
		for(int i=0; i<outCountSpr_.Length; ++i) {
			if(i < value) {
				outCountSpr_[i].spriteName = "hrdg_lamp_on";
			}else {
				outCountSpr_[i].spriteName = "hrdg_lamp_off";
			}

			outCountSpr_[i].MakePixelPerfect();

			if(i == value - 1 && _preOutCount != value) {
				_effOut.transform.position = outCountSpr_[i].transform.position;
				_effOut.SetActive(false);
				_effOut.SetActive(true);
				_preOutCount = value;
				StartCoroutine("OutEffectActiveFalse");
			}
		}
	}

	private IEnumerator OutEffectActiveFalse() {
		yield return _timeOutEff;
		_effOut.SetActive(false);
	}

	public void RefreshWheatherWind() {
		DerbyDataManager.DerbyGameInfo info = UnitySingleton<DerbyDataManager>.Instance.GetDerbyGameInfo;
		
		SetWeatherSprite(info.weatherType);
		SetWindDirection((int)info.windDir, info.windSpeed);
	}

	/// <summary>
	/// Index 0 hides the wind arrow; any other index picks the arrow sprite. The speed label is
	/// written either way.
	/// </summary>
	private void SetWindDirection(int rotIndex, int windValue) {
		if(rotIndex == 0) {
			windSpr_.gameObject.SetActive(false);
		}else {
			windSpr_.gameObject.SetActive(true);
			windSpr_.spriteName = string.Format("hrdg_icon_weather_wind{0}", rotIndex);
		}
		windSpr_.MakePixelPerfect();
		windValue_.text = string.Format("{0} m", windValue);
		windValue_.MakePixelPerfect();
	}

	/// <summary>
	/// Values 0 and 5, and any unknown value, all show the None sprite.
	/// </summary>
	private void SetWeatherSprite(int value) {
		switch (value) {
			case 0:
				weatherSpr_.spriteName = "hrdg_W_None";
				break;
			case 1:
				weatherSpr_.spriteName = "hrdg_W_Sun";
				break;
			case 2:
                weatherSpr_.spriteName = "hrdg_W_Cloud";
				break;
			case 3:
                weatherSpr_.spriteName = "hrdg_W_Snow";
				break;
			case 4:
                weatherSpr_.spriteName = "hrdg_W_Rain";
				break;
			case 5:
                weatherSpr_.spriteName = "hrdg_W_None";
				break;
			default:
                weatherSpr_.spriteName = "hrdg_W_None";
				break;
		}
		weatherSpr_.MakePixelPerfect();
	}

	public void SetTakeGoldenBallCount(int value) {
		goldenBallCount_.text = value.ToString();
		goldenBallCount_.MakePixelPerfect();
	}

	public void SetDistanceValue(float value) {
		// "n2" gives two decimals with the current culture's group separators; for example, 1234.5
		// shows as 1,234.50 in English cultures.
		distanceValue_.text = value.ToString("n2");
		distanceValue_.MakePixelPerfect();
	}

	public void SetHomerunCount(int value) {
		homerunCount_.text = value.ToString();
		homerunCount_.MakePixelPerfect();
	}

	public void SetPitcherStuffNum(int value) {
		// Shows the number first, then the StringManager text for this key.
		pitcherStuffCount_.text = string.Format("{0} " + UnitySingleton<StringManager>.Instance.Get("DERBY_GAME_STUFF_COUNT_INGAME", "Default"), value);
		pitcherStuffCount_.MakePixelPerfect();
	}

	public void SetPitcherRate(int min, int max) {
		pitcherRate.text = string.Format("{0} ~ {1}", min, max);
		pitcherRate.MakePixelPerfect();
	}

	public void SetPitcherLevel(int value) {
		pitcherLevel_.text = string.Format("Lv.{0}", value);
		pitcherLevel_.MakePixelPerfect();
	}

	/// <summary>
	/// Out lamps sit in one row, 35 apart, starting at x -158; for example, lamp 2 is at -88.
	/// </summary>
	private void SetPosOutCount() {
		float startPos = -158f;
		float interval = 35f;
		for(int i=0; i<outCountSpr_.Length; ++i) {
			outCountSpr_[i].transform.localPosition = new Vector3(startPos + i * interval, 0f, 0f);
		}
	}

	/// <summary>
	/// Cells fill a grid three wide, row by row: column i % 3 steps 22 right and row i / 3 steps 20
	/// down. For example, cell 5 sits at (-70, -12).
	/// </summary>
	private void SetPosPitchLocation() {
		float startPosX = -114f;
		float startPosY = 8f;
		float intervalX = 22f;
		float intervalY = 20f;

		for(int i=0; i<pitchLocationSpr_.Length; ++i) {
			pitchLocationSpr_[i].transform.localPosition = new Vector3(startPosX + (i%3) * intervalX, startPosY - (i/3) * intervalY, 0f);
		}
	}

	/// <summary>
	/// Loads and instantiates the out effect under the scoreboard, hidden until SetOutCount plays
	/// it.
	/// </summary>
	private void CreateOutEffect() {
		GameObject origin = ResourceLoader.Load<GameObject>("InGame_FX/InGame/Prefab/HD_InGame_Out_EF");
		_effOut = Instantiate(origin) as GameObject;
		_effOut.transform.parent = scroeBoardTran_;
		_effOut.transform.localPosition = new Vector3(0f, 220f, 0f);
		_effOut.transform.localScale = Vector3.one;
		_effOut.SetActive(false);
	}

}
