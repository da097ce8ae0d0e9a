// Replacement for the NGUI widget kit: localized labels (no localization table here, so a key shows as itself).
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    [SerializeField] string mKey;
    bool mStarted;

    public string key
    {
        get { return mKey; }
        set
        {
            mKey = value;
            if (mStarted) OnLocalize();
        }
    }

    void Start()
    {
        mStarted = true;
        UILabel lbl = GetComponent<UILabel>();
        if (string.IsNullOrEmpty(mKey) && lbl != null) mKey = lbl.text;
        OnLocalize();
    }

    void OnLocalize()
    {
        UILabel lbl = GetComponent<UILabel>();
        if (lbl != null && !string.IsNullOrEmpty(mKey)) lbl.text = mKey;
    }
}
