/*
 * Interfaces for UI objects that handle the back event, clear their UI, react to popups opening
 * and closing, and receive response packets.
 */
using UnityEngine;
using MaGuPacketLib;

public interface IBackEventListener {
    void OnBackEvent();
}

public interface IClearUI {
    void ClearUI();
    void ClearBaseUI(bool ignoreCategory = false);
    void ClearSelectUI();
}

public interface IPopupWindow {
    void OnOpenedPopup(GameObject popup);
    bool OnClosedPopup();
}

public interface IResponseReceiver {
    void OnResponse(ResponsePacket resPacket);
}
