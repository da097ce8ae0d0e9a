using UnityEngine;

// 메인 로비: 공통 UI (글로벌 메뉴, 유저 정보) 를 붙이고, 새 선물을 묻고, 로그인 뒤 처음이면 로그인 가이드 (출석); 홈런 더비 로비로 가는 버튼
public class MainLobbyScene : PortraitScene
{
	public UIButton derbyButton_;

	public override void OnAwakeScene()
	{
		UnitySingleton<SceneManager>.Instance.ResetHistories();
		UnitySingleton<CommonMainUI>.Instance.Attach();
		NGUIUtil.SetEventOnClick(this, "OnClickDerby", derbyButton_);
	}

	void OnClickDerby()
	{
		UnitySingleton<SceneManager>.Instance.Next("HomerunDerbyLobby");
	}

	public override void OnStartScene()
	{
		// 새 선물 표시 (GIFT_CHECK, 게스트는 Session 이 보내지 않는다)
		UnitySingleton<GiftManager>.Instance.RequestCheckNewGiftInfo();
		if (UnitySingleton<Session>.Instance.IsFirstLogin)
		{
			UnitySingleton<Session>.Instance.IsFirstLogin = false;
			UnitySingleton<LoginGuideManager>.Instance.StartLoginGuide();
		}
	}
}
