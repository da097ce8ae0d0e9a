/*
 * Asks whether to block gifts and shows the senders in a fixed set of labels. It listens for back
 * presses only while open. ClickYesOrNo plays a button sound when it is given a caller, requests
 * the block only when that caller is named "Okay", and closes the popup in every case.
 */
using UnityEngine;
using System.Collections.Generic;

public class GiftBlockPopup : UnityBehaviour, IBackEventListener, IPopupWindow
{
    public UILabel[] fromListLabel_;
	
	public void OnOpenedPopup( GameObject popup )
	{
        Singleton<BackEventManager>.Instance.Register( this );
    }
	
	public bool OnClosedPopup()
	{
        Singleton<BackEventManager>.Instance.UnRegister( this );
        return true;
	}
	
	
	public void OnBackEvent()
	{
		UnitySingleton<PopupControl>.Instance.Close( this );
	}
	
	public void ClickYesOrNo( GameObject callObj )
	{
		if( callObj != null )
        {
			UnitySingleton<AudioManager>.Instance.PlayFX( AudioManager.FXType.BUTTON, "guisound01", 1f );
        }

		if(callObj != null && callObj.name == "Okay")
		{
			UnitySingleton<GiftManager>.Instance.RequestGiftBlock();
		}		
		
		UnitySingleton<PopupControl>.Instance.Close( this );
	}

	public void SetFromListLabels(List<string> t)
	{
		for(int i = 0; i < fromListLabel_.Length; ++i)
		{
			// Labels beyond the list's length are blanked, so fewer names than labels leave no
			// stale text.
			if(t.Count > i)
				fromListLabel_[i].text = t[i];
			else
				fromListLabel_[i].text = string.Empty;
			
			fromListLabel_[i].MakePixelPerfect();
		}
	}
}
