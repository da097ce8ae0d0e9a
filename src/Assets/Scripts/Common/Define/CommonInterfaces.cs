using UnityEngine;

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

public interface TableElementSerializer {
    void Bind(ref string outval);
    void Bind(ref int outval);
    void Bind(ref float outval, bool load = false);
    void Bind(ref bool outval);
}
