// Replacement for the NGUI widget kit: localized labels, from NGUI's Localization text asset (Resources/Localization:
// a "KEY,Language" header, then "KEY,text" lines); a key without a row shows as itself.
using System.Collections.Generic;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    [SerializeField] string mKey;
    bool mStarted;
    static Dictionary<string, string> mDictionary;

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
        if (lbl != null && !string.IsNullOrEmpty(mKey)) lbl.text = Get(mKey);
    }

    static string Get(string key)
    {
        if (mDictionary == null)
        {
            mDictionary = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>("Localization");
            foreach (string line in asset != null ? asset.text.Split('\n') : new string[0])
            {
                string[] cells = line.TrimEnd('\r').Split(new[] { ',' }, 2);
                if (cells.Length == 2) mDictionary[cells[0]] = cells[1];
            }
        }
        string text;
        return mDictionary.TryGetValue(key, out text) ? text : key;
    }
}
