/// <summary>
/// GoodsPrice groups five integer prices. PackCardInfo is a pack card row that keeps one GoodsPrice
/// for game prices and one for cash prices, alongside the piece count and pack number. Because
/// GoodsPrice is a struct, copying a PackCardInfo copies both price sets by value, and binding a
/// price field by ref writes straight into the card. All three serializing methods share a
/// seventeen-column order that mixes base-class fields with the card's own.
/// </summary>
public struct GoodsPrice
{
    public int pInf;
    public int p1;
    public int p7;
    public int p15;
    public int p30;

    public void Clear()
    {
        pInf = 0;
        p7 = 0;
        p15 = 0;
        p30 = 0;
        p1 = 0;
    }
}

public class PackCardInfo : ItemCardBase
{
    public int pieces;
    public GoodsPrice gamePrice;
    public GoodsPrice cashPrice;
    public int pack;

    /// <summary>
    /// base() has already run ItemCardBase.Clear. This Clear runs it again and then resets pieces
    /// and both price sets.
    /// </summary>
    public PackCardInfo() : base() {        
        Clear();
    }

    /// <summary>
    /// gamePrice and cashPrice are structs, so these assignments copy their values and the copy's
    /// prices stay independent of rvalue's.
    /// </summary>
    public PackCardInfo(PackCardInfo rvalue) : base(rvalue) {        
        this.gamePrice = rvalue.gamePrice;        
        this.cashPrice = rvalue.cashPrice;        
        this.pieces = rvalue.pieces;        
        this.pack = rvalue.pack;        
    }

    /// <summary>
    /// Hides ItemCardBase.Clear rather than overriding it, so calling Clear through an ItemCardBase
    /// reference runs only the base reset.
    /// </summary>
    public void Clear()
    {
        base.Clear();
        
        pieces = 0;
        // Called on the fields themselves, so each struct is reset in place rather than as a copy.
        gamePrice.Clear();
        cashPrice.Clear();
    }

    /// <summary>
    /// Within each price set the column order is p30, p15, p7, pInf, and p1 is not among the
    /// columns.
    /// </summary>
    public override void Serialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref group);
        helper.Bind(ref sindex);
        helper.Bind(ref name);
        helper.Bind(ref pieces);
        helper.Bind(ref iconFileName);
        helper.Bind(ref gamePrice.p30);
        helper.Bind(ref gamePrice.p15);
        helper.Bind(ref gamePrice.p7);
        helper.Bind(ref gamePrice.pInf);
        helper.Bind(ref cashPrice.p30);
        helper.Bind(ref cashPrice.p15);
        helper.Bind(ref cashPrice.p7);
        helper.Bind(ref cashPrice.pInf);

        helper.Bind(ref displayName);
        helper.Bind(ref pack);
        helper.Bind(ref iconFrameIndex);
    }

    /// <summary>
    /// Seventeen columns: index, group, sindex, name, pieces, iconFileName, four game prices, four
    /// cash prices, displayName, pack, iconFrameIndex.
    /// </summary>
    public override void Deserialize(params string[] args) {
        int cursor = 0;
        TrySetValue(args[cursor++], out index, string.Empty);
        TrySetValue(args[cursor++], out group, string.Empty);
        TrySetValue(args[cursor++], out sindex, string.Empty);
        TrySetValue(args[cursor++], out name, string.Empty);
        TrySetValue(args[cursor++], out pieces, string.Empty);
        TrySetValue(args[cursor++], out iconFileName, string.Empty);
        TrySetValue(args[cursor++], out gamePrice.p30, string.Empty);
        TrySetValue(args[cursor++], out gamePrice.p15, string.Empty);
        TrySetValue(args[cursor++], out gamePrice.p7, string.Empty);
        TrySetValue(args[cursor++], out gamePrice.pInf, string.Empty);
        TrySetValue(args[cursor++], out cashPrice.p30, string.Empty);
        TrySetValue(args[cursor++], out cashPrice.p15, string.Empty);
        TrySetValue(args[cursor++], out cashPrice.p7, string.Empty);
        TrySetValue(args[cursor++], out cashPrice.pInf, string.Empty);
        TrySetValue(args[cursor++], out displayName, string.Empty);
        TrySetValue(args[cursor++], out pack, string.Empty);
        TrySetValue(args[cursor++], out iconFrameIndex, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref group);
        helper.Bind(ref sindex);
        helper.Bind(ref name);
        helper.Bind(ref pieces);
        helper.Bind(ref iconFileName);
        helper.Bind(ref gamePrice.p30);
        helper.Bind(ref gamePrice.p15);
        helper.Bind(ref gamePrice.p7);
        helper.Bind(ref gamePrice.pInf);
        helper.Bind(ref cashPrice.p30);
        helper.Bind(ref cashPrice.p15);
        helper.Bind(ref cashPrice.p7);
        helper.Bind(ref cashPrice.pInf);

        helper.Bind(ref displayName);
        helper.Bind(ref pack);
        helper.Bind(ref iconFrameIndex);
    }
}
