/*
 * Shows two batting aids: a hitting-point marker whose size comes from the batter's ability, and a
 * marker where the pitch will end. SetInfo sizes the marker, Clear recentres it on the strike zone
 * and hides the pitch marker, Init places the pitch marker, and SetAutoFocus moves the hitting
 * point to a given position.
 */
using MaGuPacketLib.Enum;
using UnityEngine;

// 타격 가이드: 타자의 타격 지점(HittingPoint)과 투구가 지날 자리
public class BattingGuide : UnityBehaviour
{
	public HittingPoint hittingPoint_;
	public GameObject pitchPoint_;

	public void SetInfo(int power, int contact, eHitZoneType hitZone)
	{
		float height = 0f;
		float width = 0f;
		// Power hit zones are sized from power and every other zone from contact, so the same
		// batter gets a different marker size per zone.
		int ability = DerbyFuncs.IsPowerHitZone(hitZone) ? power : contact;
		// Channel and team class are fixed here, so only the ability and the zone change the
		// height and width that CalcHotZoneHeightWidth writes back through the refs.
		DerbyFuncs.CalcHotZoneHeightWidth(ability, hitZone, eChannelTypeNew.ChannelType_PRO_MINOR, eTeamClass.TeamClass_MINOR_C, ref height, ref width);
		hittingPoint_.SetInfo(width, height);
	}

	public void Clear()
	{
		pitchPoint_.SetActive(false);
		hittingPoint_.gameObject.SetActive(true);
		// The strike-zone centre (SZONE_XC, SZONE_YC) is the resting place of the marker between
		// pitches.
		hittingPoint_.SetHitzonePoint(new Vector3(DerbyFuncs.SZONE_XC, DerbyFuncs.SZONE_YC, 0f));
	}

	public void Init(Vector3 endPos)
	{
		pitchPoint_.transform.position = endPos;
		pitchPoint_.SetActive(true);
	}

	public void SetAutoFocus(Vector3 endPos)
	{
		hittingPoint_.gameObject.SetActive(true);
		hittingPoint_.SetHitzonePoint(endPos);
	}

	public Vector3 GetHittingZonePos()
	{
		return hittingPoint_.transform.position;
	}

	public void HideHitPoint()
	{
		pitchPoint_.SetActive(false);
		hittingPoint_.gameObject.SetActive(false);
	}
}
