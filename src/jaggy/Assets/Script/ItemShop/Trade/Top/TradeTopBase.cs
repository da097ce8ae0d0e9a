/*
 * Base class for the trade top-bar panels. Visibility is switched and read through the component's
 * own GameObject active flag, and each click plays the shared button sound.
 */
using UnityEngine;

namespace Trade
{
    public abstract class TradeTopBase : UnityBehaviour, ITradeActive
    {
        protected TradeTopBase()
        {
        }

        public virtual void SetActive(bool setActive)
        {
            base.gameObject.SetActive(setActive);
        }

        public bool IsActive()
        {
            return this.gameObject.activeSelf;
        }

        protected void OnClick(string methodName = "")
        {
            UnitySingleton<AudioManager>.Instance.PlayFX(AudioManager.FXType.BUTTON, "guisound01", 1f);
        }
    }
}
