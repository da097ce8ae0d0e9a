/// <summary>
/// Abstract base for item card rows. It holds the index, sindex, group, icon frame index, name,
/// display name and icon file name, which derived cards bind in their own column order, and it
/// leaves serialization to those derived types.
/// </summary>
public abstract class ItemCardBase : TableElement
{
    public int index;
    public int sindex;
    public int group;
    public int iconFrameIndex;    

    public string name = string.Empty;
    public string displayName = string.Empty;
    public string iconFileName = string.Empty;

    public ItemCardBase() {        
        Clear();
    }

    public ItemCardBase(ItemCardBase rvalue) {
        this.index = rvalue.index;
        this.sindex = rvalue.sindex;
        this.group = rvalue.group;        
        this.name = rvalue.name;
        this.displayName = rvalue.displayName;
        this.iconFileName = rvalue.iconFileName;
        this.iconFrameIndex = rvalue.iconFrameIndex;
    }

    public void Clear()
    {
        index = 0;
        sindex = 0;
        group = 0;        
        name = string.Empty;
        displayName = string.Empty;
        iconFileName = string.Empty;
        iconFrameIndex = 0;
    }

    /// <summary>
    /// The category comes from index alone through TableManager, so it changes whenever index does.
    /// </summary>
    public int GetCardCategory()
    {
        return TableManager.ExtractCategoryFromIndex(index);
    }
}
