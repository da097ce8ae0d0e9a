/// <summary>
/// Holds one text row for the gift box: an integer key, two text columns kor and tw, and key_enum.
/// Each string starts empty rather than null, so the fields are usable before any row is read.
/// </summary>
public class GiftBoxTextInfo : TableElement {
    public int key;
    public string kor = string.Empty;
    public string tw = string.Empty;
    public string key_enum = string.Empty;

    public GiftBoxTextInfo() {
        Clear();
    }

    public GiftBoxTextInfo(GiftBoxTextInfo rvalue) {
        this.key = rvalue.key;
        this.kor = rvalue.kor;
        this.tw = rvalue.tw;
        this.key_enum = rvalue.key_enum;
    }

    public void Clear() {
        key = 0;
        kor = string.Empty;
        tw = string.Empty;
        key_enum = string.Empty;
    }

    public override void Serialize(TableElementSerializer helper) {
        helper.Bind(ref key);
        helper.Bind(ref kor);
        helper.Bind(ref tw);
        helper.Bind(ref key_enum);
    }

    /// <summary>
    /// Four columns in the order key, kor, tw, key_enum. A row with fewer than four cells throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override void Deserialize(params string[] args) {
        int cursor = 0;
        TrySetValue(args[cursor++], out key, string.Empty);
        TrySetValue(args[cursor++], out kor, string.Empty);
        TrySetValue(args[cursor++], out tw, string.Empty);
        TrySetValue(args[cursor++], out key_enum, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper) {
        helper.Bind(ref key);
        helper.Bind(ref kor);
        helper.Bind(ref tw);
        helper.Bind(ref key_enum);
    }
}
