// Replacement for the NGUI widget kit: text labels (text and style kept as state; a plain text measure for the resize modes).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public enum Effect
    {
        None,
        Shadow,
        Outline,
        Outline8,
    }

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
    public int maxLineCount;
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? "";
            ProcessText();
        }
    }

    public int fontSize
    {
        get { return mFontSize; }
        set
        {
            mFontSize = value;
            ProcessText();
        }
    }

    public Overflow overflowMethod
    {
        get { return mOverflow; }
        set
        {
            mOverflow = value;
            ProcessText();
        }
    }

    public bool multiLine
    {
        get { return maxLineCount != 1; }
        set
        {
            if (multiLine != value) maxLineCount = value ? 0 : 1;
        }
    }

    // A new width re-wraps the text (ResizeHeight); a freely resizing label keeps its text's width.
    public override int width
    {
        get { return base.width; }
        set
        {
            base.width = value;
            ProcessText();
        }
    }

    // Sizes the label to its text in the resize modes: a character is half the font size wide (a full one for wide scripts), a line one font size high.
    public void ProcessText()
    {
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        string plain = Regex.Replace(mText, @"\[[0-9a-fA-F]{6}\]|\[-\]", "");
        int lines = 0, widest = 0;
        foreach (string line in plain.Split('\n'))
        {
            int w = 0;
            foreach (char c in line) w += c >= 0x1100 ? mFontSize : (mFontSize + 1) / 2;
            if (mOverflow == Overflow.ResizeHeight && mWidth > 0) lines += w == 0 ? 1 : (w + mWidth - 1) / mWidth;
            else lines++;
            if (w > widest) widest = w;
        }
        if (maxLineCount > 0 && lines > maxLineCount) lines = maxLineCount;
        if (mOverflow == Overflow.ResizeFreely) mWidth = widest < 2 ? 2 : widest;
        mHeight = lines * mFontSize < 2 ? 2 : lines * mFontSize;
    }

    public override void MakePixelPerfect()
    {
        ProcessText();
    }
}
