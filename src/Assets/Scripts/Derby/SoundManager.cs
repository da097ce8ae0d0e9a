/*
 * Serves as the derby mode's sound layer as a UnitySingleton with no state of its own.
 * LoadCacheSound has AudioManager load a fixed set of named clips, and ClearCacheSound deletes the
 * same set, so the two lists must change together. Each event method plays one or two named clips
 * as NORMAL effects. The flight methods and the result-grade method also call AppManager.OnVibrate
 * with a value that depends on the event, while pitch, catch, bounce and UI cues play sound only.
 * Callers decide which event happens and when.
 */
using UnityEngine;

public class DerbySoundManager : UnitySingleton<DerbySoundManager>
{
	#region pre_load_sound_res

	/// <summary>
	/// Preloads twenty clips that cover every clip the event methods below play, except the
	/// RESULT_GRADE_* clips used by HomerunResultGradeSound.
	/// </summary>
	public void LoadCacheSound()
	{
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff01");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff02");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff05");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff06");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff07");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff09");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff13");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff32");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("eff33");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("GOLDENBALL_CHANCE");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("GOLDENBALL_FLASH_HOMERUN");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("FLASH_HOMERUN_LV_2");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("FLASH_HOMERUN_LV_3");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("HOMERUN_UI_SHOW");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("LASTCHANCE_UI_SHOW");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("PITCHER_LEVELUP_1");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("PITCHER_LEVELUP_2");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("PITCHER_LEVELUP_3");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("PITCHER_LEVELUP_4");
		UnitySingleton<AudioManager>.Instance.LoadAudioSource("GOLDENBALL_ITEM_OPEN");
	}

	/// <summary>
	/// Deletes the same twenty names; any clip added to LoadCacheSound needs a matching delete
	/// here.
	/// </summary>
	public void ClearCacheSound()
	{
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff01");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff02");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff05");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff06");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff07");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff09");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff13");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff32");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("eff33");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("GOLDENBALL_CHANCE");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("GOLDENBALL_FLASH_HOMERUN");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("FLASH_HOMERUN_LV_2");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("FLASH_HOMERUN_LV_3");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("HOMERUN_UI_SHOW");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("LASTCHANCE_UI_SHOW");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("PITCHER_LEVELUP_1");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("PITCHER_LEVELUP_2");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("PITCHER_LEVELUP_3");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("PITCHER_LEVELUP_4");
		UnitySingleton<AudioManager>.Instance.DeleteAudioSource("GOLDENBALL_ITEM_OPEN");
	}
	#endregion

	public void PitchSound()
	{
		// Pitch, catch and bounce cues play a single clip with no vibration.
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff06");
	}

	public void CatchSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff13");
	}

	public void GoldenBallFlySound()
	{
		// The flight methods play their own clip over the shared eff07; the golden ball passes
		// 1000 to OnVibrate, the largest value among the flight events.
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "GOLDENBALL_FLASH_HOMERUN");
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff07");		
		Singleton<AppManager>.Instance.OnVibrate(1000);
	}

	public void HomerunFlySoundLv2()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "FLASH_HOMERUN_LV_2");
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff07");
		// Level 2 passes 500, between the golden ball at 1000 and level 3 at 300.
		Singleton<AppManager>.Instance.OnVibrate(500);
	}

	public void HomerunFlySoundLv3()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "FLASH_HOMERUN_LV_3");
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff07");
		// Level 3 passes 300, more than the plain homerun's 200.
		Singleton<AppManager>.Instance.OnVibrate(300);
	}

	public void HomerunFlySound()
	{
		// A plain homerun uses eff01 in place of a special flight clip, still paired with eff07.
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff01");
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff07");
		Singleton<AppManager>.Instance.OnVibrate(200);
	}

	public void FlyBallSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff02");
		// The fly ball passes 100, the smallest vibration value in this class.
		Singleton<AppManager>.Instance.OnVibrate(100);
	}

	public void BoundBallSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff09");
	}

	public void PowerSwingSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff05");
	}
	
	public void HomerunUISound()
	{
		// UI cues such as the homerun banner, last chance, pitcher select, roulette and item open
		// play sound only, with no vibration.
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "HOMERUN_UI_SHOW");
	}
	
	public void PitcherLevUpSound(int lv)
	{
		// Clip numbers run one behind the level: lv 2 plays PITCHER_LEVELUP_1, 3 plays _2, 4 plays
		// _3, any level above 4 plays _4, and lv 1 or lower plays nothing.
		if(lv == 2)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "PITCHER_LEVELUP_1");						
		}
		else if(lv == 3)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "PITCHER_LEVELUP_2");			
		}
		else if(lv == 4)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "PITCHER_LEVELUP_3");			
		}
		else if(lv > 4)
		{
			UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "PITCHER_LEVELUP_4");			
		}
	}

	public void GoldenBallChanceSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "GOLDENBALL_CHANCE");
	}

	public void LastChanceSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "LASTCHANCE_UI_SHOW");
	}
	
	public void PitcherSelectSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff33");
	}

	public void RulletSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "eff32");
	}

	public void GoldBallItemOpenSound()
	{
		UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "GOLDENBALL_ITEM_OPEN");
	}

	public void HomerunResultGradeSound(MaGuPacketLib.Enum.eDerbyResultGrade grade)
	{
		// The four C grades share one clip, and the B and A grades do the same. S splits: S_0
		// plays S, S_1 plays SS, and S_2 and S_3 play SSS. LEGEND and ELITE each have their own
		// clip.
		switch (grade)
		{
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_C_0:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_C_1:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_C_2:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_C_3:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_C");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_B_0:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_B_1:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_B_2:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_B_3:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_B");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_A_0:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_A_1:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_A_2:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_A_3:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_A");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_S_0:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_S");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_S_1:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_SS");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_S_2:
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_S_3:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_SSS");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_LEGEND:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_LEGEND");
				break;
			case MaGuPacketLib.Enum.eDerbyResultGrade.DerbyResultGrade_ELITE:
				UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.NORMAL, "RESULT_GRADE_ELITE");
				break;
		}
		// This call sits outside the switch, so every grade vibrates, including values with no
		// case that play no clip.
		Singleton<AppManager>.Instance.OnVibrate(1000);
	}
}
