/// <summary>
/// Keeps one preloaded instance of each in-game effect prefab and reuses it instead of spawning
/// copies. CreateEffects must run first. It has LoadEffectPrefabs fill _effPath with a resource
/// path per DerbyEffect. It then loads, instantiates and hides each prefab, and indexes it with an
/// added EffectInstance component in _effObj and _effInstance. GenerateEffect moves that same
/// object and calls Set on its EffectInstance; HideEffect and DestroyAllEffect forward to Hide and
/// Destroy, and SetTargetInEffectPostion moves the TARGET_IN object. Because each effect has only
/// one object, showing an effect again moves it away from where it was last shown.
/// </summary>
public class EffectManager : UnityBehaviour
{
	/// <summary>
	/// _refObj and _refEff are scratch slots shared by several methods to receive TryGetValue
	/// results; their values mean nothing between calls.
	/// </summary>
	private UnityEngine.GameObject _refObj;

	private EffectInstance _refEff;

	/// <summary>
	/// Resource path per effect, filled by LoadEffectPrefabs; an effect with no entry is never
	/// created.
	/// </summary>
	private System.Collections.Generic.Dictionary<DerbyEffect, string> _effPath;

	/// <summary>
	/// The single object per effect and its EffectInstance are added together in CreateEffects, so
	/// the two dictionaries share keys.
	/// </summary>
	private System.Collections.Generic.Dictionary<DerbyEffect, UnityEngine.GameObject> _effObj;

	private System.Collections.Generic.Dictionary<DerbyEffect, EffectInstance> _effInstance;

	public EffectManager()
	{
		this._effPath = new System.Collections.Generic.Dictionary<DerbyEffect, string>();
		this._effObj = new System.Collections.Generic.Dictionary<DerbyEffect, UnityEngine.GameObject>();
		this._effInstance = new System.Collections.Generic.Dictionary<DerbyEffect, EffectInstance>();
	}

	public void SetTargetInEffectPostion(UnityEngine.Vector3 worldPos)
	{
		this._refObj = null;
		// TryGetValue writes null on a miss, so before CreateEffects has run, or if the TARGET_IN
		// prefab failed to load, this does nothing. The position is in world space.
		this._effObj.TryGetValue(DerbyEffect.TARGET_IN, out this._refObj);
		if (this._refObj != null)
		{
			this._refObj.transform.position = worldPos;
		}
	}

	public UnityEngine.GameObject GenerateEffect(DerbyEffect effect, UnityEngine.Transform parent, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, float playingTime = 0f)
	{
		// Rejects values at or past the MAX sentinel; other unknown values just miss the lookup
		// and also return null.
		if (effect >= DerbyEffect.MAX)
		{
			return null;
		}
		this._refObj = null;
		this._effObj.TryGetValue(effect, out this._refObj);
		this._refEff = null;
		this._effInstance.TryGetValue(effect, out this._refEff);
		if (this._refObj == null || this._refEff == null)
		{
			return null;
		}
		// Reparenting before the local writes makes position and rotation relative to parent; a
		// null parent makes them world values.
		this._refObj.transform.parent = parent;
		this._refObj.transform.localPosition = position;
		this._refObj.transform.localRotation = rotation;
		// The returned object is the shared instance, not a copy, so a caller that keeps it sees
		// it moved by the next GenerateEffect for the same effect.
		this._refEff.Set(playingTime);
		return this._refObj;
	}

	public UnityEngine.GameObject GenerateEffect(DerbyEffect effect, UnityEngine.Vector3 position, UnityEngine.Quaternion rotation, float playingTime = 0f)
	{
		if (effect >= DerbyEffect.MAX)
		{
			return null;
		}
		UnityEngine.GameObject gameObject = null;
		this._effObj.TryGetValue(effect, out gameObject);
		EffectInstance effectInstance = null;
		this._effInstance.TryGetValue(effect, out effectInstance);
		if (gameObject == null || effectInstance == null)
		{
			return null;
		}
		// Unlike the other overload this keeps the current parent, so the values are relative to
		// whatever parent the last call set, or world space if none was ever set.
		gameObject.transform.localPosition = position;
		gameObject.transform.localRotation = rotation;
		effectInstance.Set(playingTime);
		return gameObject;
	}

	public void HideEffect(DerbyEffect effect)
	{
		if (effect >= DerbyEffect.MAX)
		{
			return;
		}
		this._refEff = null;
		this._effInstance.TryGetValue(effect, out this._refEff);
		if (this._refEff != null)
		{
			this._refEff.Hide();
		}
	}

	public void DestroyAllEffect()
	{
		this._refEff = null;
		// TryGetValue resets _refEff to null for each missing effect, so an earlier instance is
		// not destroyed twice. Entries stay in both dictionaries afterwards.
		for (DerbyEffect derbyEffect = DerbyEffect.STA_SWING; derbyEffect < DerbyEffect.MAX; derbyEffect++)
		{
			this._effInstance.TryGetValue(derbyEffect, out this._refEff);
			if (this._refEff != null)
			{
				this._refEff.Destroy();
			}
		}
	}

	public void CreateEffects()
	{
		// Precondition: call once. _effObj and _effInstance are not cleared here, so a second call
		// would throw from Add on a key already present.
		this.LoadEffectPrefabs();
		string str = string.Empty;
		for (DerbyEffect derbyEffect = DerbyEffect.STA_SWING; derbyEffect < DerbyEffect.MAX; derbyEffect++)
		{
			if (this._effPath.ContainsKey(derbyEffect))
			{
				str = string.Empty;
				this._effPath.TryGetValue(derbyEffect, out str);
				if (!(str == string.Empty))
				{
					// A prefab that fails to load is skipped, leaving that effect absent so
					// GenerateEffect returns null for it.
					UnityEngine.GameObject gameObject = ResourceLoader.Load<UnityEngine.GameObject>(str);
					if (!(gameObject == null))
					{
						UnityEngine.GameObject gameObject2 = UnityEngine.Object.Instantiate(gameObject) as UnityEngine.GameObject;
						// The copy starts unparented at the origin and inactive until
						// GenerateEffect places it.
						gameObject2.transform.parent = null;
						gameObject2.transform.localPosition = UnityEngine.Vector3.zero;
						gameObject2.transform.localRotation = UnityEngine.Quaternion.identity;
						this._effObj.Add(derbyEffect, gameObject2);
						this._effInstance.Add(derbyEffect, gameObject2.AddComponent<EffectInstance>());
						gameObject2.SetActive(false);
					}
				}
			}
		}
	}

	private void LoadEffectPrefabs()
	{
		// Clearing first keeps Add below from throwing when this runs again.
		this._effPath.Clear();
		string str = string.Empty;
		for (DerbyEffect derbyEffect = DerbyEffect.STA_SWING; derbyEffect < DerbyEffect.MAX; derbyEffect++)
		{
			switch (derbyEffect)
			{
			case DerbyEffect.STA_SWING:
			{
				str = "InGame_FX/InGame/Prefab/100005_Sta_Swing";
				break;
			}
			case DerbyEffect.STA_SWINGDOWN:
			{
				str = "InGame_FX/InGame/Prefab/100006_Sta_SwingDown";
				break;
			}
			case DerbyEffect.STA_HIT:
			{
				str = "InGame_FX/InGame/Prefab/100008_Sta_Hit";
				break;
			}
			case DerbyEffect.STA_BALLWIND:
			{
				str = "InGame_FX/InGame/Prefab/100022_Sta_ballwind";
				break;
			}
			case DerbyEffect.STA_HITHOMERUN:
			{
				str = "InGame_FX/InGame/Prefab/100024_Sta_HitHomeRun";
				break;
			}
			case DerbyEffect.STA_HITMISS:
			{
				str = "InGame_FX/InGame/Prefab/100029_Sta_HitMiss";
				break;
			}
			case DerbyEffect.STA_BOUND:
			{
				str = "InGame_FX/InGame/Prefab/InGame_BallBounce_EF";
				break;
			}
			case DerbyEffect.HD_GOLDENBALL:
			{
				str = "InGame_FX/InGame/Prefab/200701_HD_GoldenBall";
				break;
			}
			case DerbyEffect.HD_GOLDENBALL_COIN:
			{
				str = "InGame_FX/InGame/Prefab/200701_HD_GoldenBall_Coin";
				break;
			}
			case DerbyEffect.HD_GOLDENBALL_TRAIL:
			{
				str = "InGame_FX/InGame/Prefab/200702_HD_GoldenBall_Trail";
				break;
			}
			case DerbyEffect.HD_MIDDLELV:
			{
				str = "InGame_FX/InGame/Prefab/200703_HD_MiddleLV";
				break;
			}
			case DerbyEffect.HD_MIDDLELV_TRAIL:
			{
				str = "InGame_FX/InGame/Prefab/200704_HD_MiddleLV_trail";
				break;
			}
			case DerbyEffect.HD_HIGHLV:
			{
				str = "InGame_FX/InGame/Prefab/200705_HD_HighLV";
				break;
			}
			case DerbyEffect.HD_HIGHLV_TRAIL:
			{
				str = "InGame_FX/InGame/Prefab/200706_HD_HighLV_Trail";
				break;
			}
			case DerbyEffect.HD_TOOL_BAT:
			{
				str = "InGame_FX/InGame/Prefab/200731_HD_Tool_Bat";
				break;
			}
			case DerbyEffect.HD_TOOL_BATTINGGLOVE:
			{
				str = "InGame_FX/InGame/Prefab/200741_HD_Tool_BattingGlove";
				break;
			}
			case DerbyEffect.HD_PITCHER_LEVELUP:
			{
				str = "InGame_FX/InGame/Prefab/200753_HD_Pitcher_LevelUp";
				break;
			}
			case DerbyEffect.TARGET_IN:
			{
				str = "InGame_FX/InGame/Prefab/Target_to_In";
				break;
			}
			case DerbyEffect.TARGET_OUT:
			{
				str = "InGame_FX/InGame/Prefab/Target_to_Out";
				break;
			}
			case DerbyEffect.LV_5:
			{
				str = "InGame_FX/InGame/Prefab/100037_HD_5LevelUp_EF";
				break;
			}
			case DerbyEffect.LV_6:
			{
				str = "InGame_FX/InGame/Prefab/100091_HD_6LevelUp_EF";
				break;
			}
			case DerbyEffect.LV_7:
			{
				str = "InGame_FX/InGame/Prefab/100038_HD_7LevelUp_EF";
				break;
			}
			case DerbyEffect.PROSPECT_LV_5:
			{
				str = "InGame_FX/InGame/Prefab/200631_Sta_Inchant_Rookie_EF";
				break;
			}
			case DerbyEffect.PROSPECT_LV_6:
			{
				str = "InGame_FX/InGame/Prefab/200632_Sta_Inchant_Rookie2_EF";
				break;
			}
			case DerbyEffect.PROSPECT_LV_7:
			{
				str = "InGame_FX/InGame/Prefab/200633_Sta_Inchant_Rookie3_EF";
				break;
			}
			case DerbyEffect.HD_MIDDLELV_BOTTOM:
			{
				str = "InGame_FX/InGame/Prefab/200703_HD_MiddleLV_Bottom";
				break;
			}
			case DerbyEffect.HD_HIGHLV_BOTTOM:
			{
				str = "InGame_FX/InGame/Prefab/200705_HD_HighLV_Bottom";
				break;
			}
			}
			if (!(str == string.Empty))
			{
				this._effPath.Add(derbyEffect, str);
			}
		}
	}
}
