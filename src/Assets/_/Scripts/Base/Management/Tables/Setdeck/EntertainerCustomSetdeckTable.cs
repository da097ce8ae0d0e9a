/*
 * Holds one row that pairs a setdeck index with a coach index and an entertainer index.
 * SetdeckTable scans these rows to find the setdeck for a coach and entertainer pair, and every
 * serialize path binds the three fields in the same order.
 */
using UnityEngine;

public class EntertainerCustomSetdeck : TableElement
{
    public int setdeckIndex;
    public int coachIndex;
    public int EntertainerIndex;

    public EntertainerCustomSetdeck()
    {
        Clear();
    }

    public EntertainerCustomSetdeck(EntertainerCustomSetdeck rvalue)
    {
        this.setdeckIndex = rvalue.setdeckIndex;
        this.coachIndex = rvalue.coachIndex;
        this.EntertainerIndex = rvalue.EntertainerIndex;
    }

    public void Clear()
    {
        setdeckIndex = 0;
        coachIndex = 0;
        EntertainerIndex = 0;
    }


    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind(ref setdeckIndex);
        helper.Bind(ref coachIndex);
        helper.Bind(ref EntertainerIndex);
    }

    /// <summary>
    /// Columns are read by position: setdeck, coach, entertainer. Fewer than three columns throws
    /// IndexOutOfRangeException.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int idx = 0;
        TrySetValue(args[idx++], out setdeckIndex, string.Empty);
        TrySetValue(args[idx++], out coachIndex, string.Empty);
        TrySetValue(args[idx++], out EntertainerIndex, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind(ref setdeckIndex);
        helper.Bind(ref coachIndex);
        helper.Bind(ref EntertainerIndex);
    }
}
