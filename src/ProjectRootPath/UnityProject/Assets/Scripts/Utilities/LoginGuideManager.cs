/*
 * Singleton that holds two login guide flags. When the guide starts, it may show a one-time notice
 * to a returning user before opening the attendance popup. The attendance popup opens only while
 * FirstVisit is true, so that flag has to be set before StartLoginGuide is called.
 */
using UnityEngine;

public class LoginGuideManager : UnitySingleton<LoginGuideManager>
{
    bool _firstVisit = false;
    public bool FirstVisit
    {
        get { return _firstVisit; }
        set { _firstVisit = value; }
    }
    bool _firstLobby = false;
    public bool FirstLobby
    {
        get { return _firstLobby; }
        set { _firstLobby = value; }
    }

    // 가이드 클리어
    public void Clear()
    {
        _firstVisit = false;
        _firstLobby = false;
    }

    // 가이드 스타트
    public void StartLoginGuide()
    {
        if (!_firstLobby)
        {
            if (IsComebackUser())
            {
                // FirstLobby is set before the notice appears, so later calls skip the notice
                // until Clear resets it.
                _firstLobby = true;
                SystemPopup.Create(SystemPopup.Type.OK, "通知", UnitySingleton<StringManager>.Instance.Get("COMEBACK_USER_MESSAGE", "Default"), OnConfirm);
            }
            else
                OpenAttendancePopup();
        }
        else
            OpenAttendancePopup();
    }

    bool IsComebackUser()
    {
        if (UnitySingleton<Session>.Instance.LoginUser.returnUser > 0 && !UnitySingleton<Session>.Instance.LoginUser.returnGiftRecved)
            return true;

        return false;
    }

    void OnConfirm(bool confirm)
    {
        // The attendance popup waits for the notice's OK button, and the confirm value is ignored.
        OpenAttendancePopup();
    }

    void OpenAttendancePopup()
    {
        if (_firstVisit)
            UnitySingleton<PopupControl>.Instance.Open<AttendancePopup>("AttendancePopup");
    }
}
