/*
 * Card data classes: BasicInfoCard derives its grade, weather and veteran-food eligibility from
 * its CardBasicInfo, and BatterCard adds batter status and position, with a Clone that builds a
 * new card from the current one.
 */
using System;

public class BasicInfoCard : Card {
	public CardBasicInfo basicInfo;
	
	public BasicInfoCard (byte _type = 0) : base (_type)
	{
	}	
	
	/// <summary>
	/// The checks run in a fixed order, so an lv that passes several TableManager tests gets the
	/// first match; a null basicInfo gives Normal.
	/// </summary>
	public eGrade Grade {
		get {
			if (basicInfo == null)
				return eGrade.Normal;
			if (TableManager.IsRareCard (basicInfo.lv))
				return eGrade.Rare;
			if (TableManager.IsSpecialCard (basicInfo.lv))
				return eGrade.Special;
			if (TableManager.IsLegendCard (basicInfo.lv))
				return eGrade.Legend;
			if (TableManager.IsEliteCard (basicInfo.lv))
				return eGrade.Elite;
			if (TableManager.IsBlackCard (basicInfo.lv))
				return eGrade.Black;
			if (TableManager.IsChangeableCard (basicInfo.lv))
				return eGrade.Changeable;
			if (TableManager.IsProspectCard (basicInfo.lv))
				return eGrade.Prospect;
			return eGrade.Normal;
		}
	}

	/// <summary>
	/// Any idx above 0 reads weather2 and 0 reads weather; basicInfo must be non-null here.
	/// </summary>
	public eWeather Weather (byte idx)
	{
		if (idx > 0)
			return (eWeather)basicInfo.weather2;
		return (eWeather)this.basicInfo.weather;
	}
	
	public void UpdateBasicInfo (CardBasicInfo _basicInfo)
	{
		this.basicInfo = _basicInfo;
	}
	
	/// <summary>
	/// True only for non-default cards whose lv is 3, 4, 11, 40 or 50; false when basicInfo is
	/// null.
	/// </summary>
	public virtual bool IsVeteranFoodEnable {
		get {
			if (this.basicInfo == null)
				return false;
			if (this.IsDefault == true)
				return false;
			switch (this.basicInfo.lv) {
			case 3:
			case 4:
			case 11:
			case 40:
			case 50:
				return true;
			}
			return false;
		}
	}
}

public class BatterCard : PlayerCard
{
    public BatterStatus status;
	public MaGuPacketLib.Enum.eCardPosition currentPosition;
	
    public BatterCard (byte _type = 1) : base (_type)
    {
    }
    
    public virtual BatterCard Clone ()
    {
        // basicInfo and status go through the CardBasicInfo and BatterStatus constructors while
        // the other fields are assigned directly; veteran uses a nested initializer, so it sets
        // fields on the new card's existing veteran object.
        return new BatterCard (1) {
            index = this.index,
            slotIdx = this.slotIdx,
            uniqueId = this.uniqueId,
            basicInfo = new CardBasicInfo (this.basicInfo),
			currentPosition = this.currentPosition,
            status = new BatterStatus (this.status),
            enchant = this.enchant,
            potentialType = this.potentialType,
            potentialPoint = this.potentialPoint,
            veteran = { enchanted = this.veteran.enchanted, point = this.veteran.point },
            recruitCount = this.recruitCount,
            recruitPercent = this.recruitPercent,
            recruitType = this.recruitType,
            trainingCount = this.trainingCount,
            trainingPercent = this.trainingPercent,
            isRecycle = this.isRecycle,
            isBattleUse = this.isBattleUse,
            IsExpired = this.IsExpired,
            IsByCash = this.IsByCash,
            IsOwned = this.IsOwned,
            IsDefault = this.IsDefault,
			coachTraining = this.coachTraining,
        };
    }
}
