/// <summary>
/// Shows a yes/no logout confirmation, using the alternate text when AppManager.IsTaiwan is true.
/// On yes, OnConfirm runs the stored callback once and drops it, then clears the login guide and
/// logs the session out.
/// </summary>
public static class LogoutPopup
{
	public delegate void OnLogoutDelegate();
	private static OnLogoutDelegate _onLogoutDelegate = null;
	
	public static void Open( OnLogoutDelegate onLogout )
	{
		_onLogoutDelegate = onLogout;
		
		if( false == AppManager.IsTaiwan )
		{
			SystemPopup.Create( SystemPopup.Type.YESNO, "로그아웃", "로그인 화면으로 돌아가시겠습니까?", OnConfirm );
		}
		else
		{
			SystemPopup.Create( SystemPopup.Type.YESNO, "登出", "您要返回登入畫面嗎?", OnConfirm );
		}
	}
	
	private static void OnConfirm( bool confirm )
	{
		if( true == confirm )
		{
			if( null != _onLogoutDelegate )
			{
				_onLogoutDelegate();
				_onLogoutDelegate = null;
			}
			
			UnitySingleton<LoginGuideManager>.Instance.Clear();
			UnitySingleton<Session>.Instance.Logout();
		}
	}
}
