/*
 * Shows a team's set-deck bonus on a panel. SetData resets every label and asks TradeUtil for the
 * set-deck info of a year, team and league. It then writes the team name and fills ability rows in
 * order, one row for each positive stat.
 */
using UnityEngine;

namespace Trade
{
public class TradeSetdeckInfo : UnityBehaviour 
{
    public UILabel txtSetdeckName_;
    public UILabel[] txtSetdeckAbilityTitle_;
    public UILabel[] txtSetdeckAbility_;

    /// <summary>
    /// Puts the caption back to a fixed two-line placeholder and blanks every title and value
    /// label, so the panel shows no bonus rows.
    /// </summary>
    void SetDefault()
    {
        txtSetdeckName_.text = "세트덱\n보너스";

        for(int i =0 ; i < txtSetdeckAbilityTitle_.Length ; i++)
        {
            txtSetdeckAbilityTitle_[i].text = string.Empty;
        }

        for(int i =0 ; i < txtSetdeckAbility_.Length ; i++)
        {
            txtSetdeckAbility_[i].text = string.Empty;
        }
    }

    /// <summary>
    /// Writes one ability row. An index at or past the title array's length is dropped silently.
    /// The title text comes from StringManager, keyed by the enum's name, with "Default" passed as
    /// the second argument.
    /// </summary>
    void SetAbility(int index, ePlayerAbility pAbilityType, int pStat)
    {
        if(txtSetdeckAbilityTitle_.Length > index)
        {
            txtSetdeckAbilityTitle_[index].text = UnitySingleton<StringManager>.Instance.Get(pAbilityType.ToString(), "Default");
            txtSetdeckAbility_[index].text = pStat.ToString();
        }
    }

	/// <summary>
	/// Shorthand for the five-argument overload with viewPlayer true and viewFullSetdeck false.
	/// </summary>
	public void SetData(int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague)
	{
        SetData(pYear, pTeamIndex, pCardLeague, true, false);
    }

    public void SetData(int pYear, int pTeamIndex, MaGuPacketLib.Enum.eCardLeague pCardLeague, bool viewPlayer, bool viewFullSetdeck)
    {
        // Resetting first means that a null info, or one with fewer positive stats, leaves no text
        // behind from an earlier call.
        SetDefault();
        SetdeckInfoBase info = TradeUtil.GetSetdeckInfo(pYear, pTeamIndex, pCardLeague, viewPlayer, viewFullSetdeck);
        if (null == info)
            return;

        txtSetdeckName_.text = info.teamName;
        // seq packs only positive stats into consecutive rows, in the fixed order power, contact,
        // speed, throwing, defense, control, fastball, breaking ball. For example, power 0,
        // contact 3 and speed 2 give row 0 contact 3 and row 1 speed 2.
        int seq = 0;
        if(0 < info.power)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_POW, info.power);
            seq++;
        }
        if(0 < info.contact)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_CON, info.contact);
            seq++;
        }
        if(0 < info.speed)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_SPD, info.speed);
            seq++;
        }
        if(0 < info.thro)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_THRO, info.thro);
            seq++;
        }
        if(0 < info.defense)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_DEF, info.defense);
            seq++;
        }

        if(0 < info.control)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_CONT, info.control);
            seq++;
        }
        if(0 < info.fastball)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_PITCHER_FAST_BALL, info.fastball);
            seq++;
        }
        if(0 < info.curvball)
        {
            SetAbility(seq, ePlayerAbility.PlayerAbil_PITCHER_BREAKING_BALL, info.curvball);
            seq++;
        }
    }
}
}
