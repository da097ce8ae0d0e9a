/// <summary>
/// Holds one rank row: an index, rank and image names, a score range from scoreFrom to scoreTo, a
/// guny amount and three reward item slots. The reward slots live in a fixed three-element array
/// that each constructor allocates itself. The serializers bind its elements one by one after guny,
/// which gives nine columns in all.
/// </summary>
public class DerbyRankInfo : TableElement {
    public int index;
    public string rankName;
    public string imageName;
    public int scoreFrom;
    public int scoreTo;
    public int guny;
    /// <summary>
    /// Always three elements after construction, because Clear, the copy constructor and all three
    /// serializing methods index 0 to 2 and rely on that length.
    /// </summary>
    public int[] rewardItem;

    /// <summary>
    /// The array must exist before Clear runs, because Clear loops over it.
    /// </summary>
    public DerbyRankInfo() {
        rewardItem = new int[3];
        Clear();
    }

    /// <summary>
    /// Allocates a fresh array and copies the three values, so the copy doesn't share rewardItem
    /// with rvalue. rvalue.rewardItem needs at least three elements.
    /// </summary>
    public DerbyRankInfo(DerbyRankInfo rvalue) {
        this.index = rvalue.index;
        this.rankName = rvalue.rankName;
        this.imageName = rvalue.imageName;
        this.scoreFrom = rvalue.scoreFrom;
        this.scoreTo = rvalue.scoreTo;
        this.guny = rvalue.guny;
        this.rewardItem = new int[3];
        for (int i = 0; i < rewardItem.Length; i++) {
            this.rewardItem[i] = rvalue.rewardItem[i];
        }
    }

    public void Clear() {
        index = 0;
        rankName = string.Empty;
        imageName = string.Empty;
        scoreFrom = 0;
        scoreTo = 0;
        guny = 0;
        for (int i = 0; i < rewardItem.Length; i++) {
            rewardItem[i] = 0;
        }
    }

    public override void Serialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref rankName);
        helper.Bind(ref imageName);
        helper.Bind(ref scoreFrom);
        helper.Bind(ref scoreTo);
        helper.Bind(ref guny);
        helper.Bind(ref rewardItem[0]);
        helper.Bind(ref rewardItem[1]);
        helper.Bind(ref rewardItem[2]);
    }

    public override void Deserialize(params string[] args) {
        int cursor = 0;
        TrySetValue(args[cursor++], out index, string.Empty);
        TrySetValue(args[cursor++], out rankName, string.Empty);
        TrySetValue(args[cursor++], out imageName, string.Empty);
        TrySetValue(args[cursor++], out scoreFrom, string.Empty);
        TrySetValue(args[cursor++], out scoreTo, string.Empty);
        TrySetValue(args[cursor++], out guny, string.Empty);
        TrySetValue(args[cursor++], out rewardItem[0], string.Empty);
        TrySetValue(args[cursor++], out rewardItem[1], string.Empty);
        TrySetValue(args[cursor++], out rewardItem[2], string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper) {
        helper.Bind(ref index);
        helper.Bind(ref rankName);
        helper.Bind(ref imageName);
        helper.Bind(ref scoreFrom);
        helper.Bind(ref scoreTo);
        helper.Bind(ref guny);
        helper.Bind(ref rewardItem[0]);
        helper.Bind(ref rewardItem[1]);
        helper.Bind(ref rewardItem[2]);
    }
}
