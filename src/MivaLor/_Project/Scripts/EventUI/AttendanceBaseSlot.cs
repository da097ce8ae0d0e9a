using UnityEngine;

// 출석부 달력의 하루 칸: AttendancePopup 이 baseSlot_ 을 복제해 15칸을 만든다
public class AttendanceBaseSlot : UnityBehaviour
{
	public UILabel dayLabel_ = null;
	public UILabel rewardLabel_ = null;		// 보상 개수, 카드가 아니면 건이
	public GameObject completeObj_ = null;	// 출석 도장
	public GameObject hiddenObj_ = null;	// 7일, 15일 칸: 받기 전엔 보상을 가린다

	public void InitSlot(int day, int curAttDay, int reward, int count, int dayCount, int guny, bool isComplete, bool isHidden)
	{
		dayLabel_.text = day.ToString();
		rewardLabel_.text = (reward != 0) ? string.Format("x{0}", count) : guny.ToString();

		completeObj_.SetActive(isComplete);
		hiddenObj_.SetActive(isHidden && !isComplete);
	}

	public Vector3 GetCompleteWolrdPos()
	{
		return completeObj_.transform.position;
	}
}
