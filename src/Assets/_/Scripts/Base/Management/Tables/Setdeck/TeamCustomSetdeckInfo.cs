/*
 * Defines the four uniform and spike item indices as a value type, and the row type that links a
 * setdeck index to a team and a lineage index. SetdeckTable groups rows by setdeckIndex: the first
 * row loaded for an index keeps a teamList of every team in the group, and the lookups test
 * whether a set of teams is covered by that list. The three serialize paths visit the seven fields
 * in the same order, with uniform before spike and home before away.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Being a struct, it is copied on assignment, so records that hold it never share item values.
/// </summary>
public struct CustomSetdeckUniform
{
    public int itemIndexUniform;
    public int itemIndexUniformAway;
    public int itemIndexSpike;
    public int itemIndexSpikeAway;

    public CustomSetdeckUniform(CustomSetdeckUniform rvalue)
    {
        this.itemIndexUniform = rvalue.itemIndexUniform;
        this.itemIndexUniformAway = rvalue.itemIndexUniformAway;
        this.itemIndexSpikeAway = rvalue.itemIndexSpikeAway;
        this.itemIndexSpike = rvalue.itemIndexSpike;
    }

    public void Clear()
    {
        itemIndexUniform = 0;
        itemIndexUniformAway = 0;
        itemIndexSpikeAway = 0;
        itemIndexSpike = 0;
    }
}

public class TeamCustomSetdeckInfo : TableElement
{
    public int setdeckIndex;
    public int teamLineageIndex;
    public int teamIndex;
    public CustomSetdeckUniform teamUniform;
    /// <summary>
    /// Not serialized. During loading it is filled only on the first row of each setdeckIndex
    /// group, so later rows of the group keep it empty.
    /// </summary>
    public List<int> teamList = new List<int>();

    public TeamCustomSetdeckInfo()
    {
        Clear();
    }

    /// <summary>
    /// teamList is not copied; the copy starts with its own empty list.
    /// </summary>
    public TeamCustomSetdeckInfo(TeamCustomSetdeckInfo rvalue)
    {
        this.setdeckIndex = rvalue.setdeckIndex;
        this.teamLineageIndex = rvalue.teamLineageIndex;
        this.teamIndex = rvalue.teamIndex;
        this.teamUniform = rvalue.teamUniform;
    }

    public void Clear()
    {
        setdeckIndex = 0;
        teamLineageIndex = 0;
        teamIndex = 0;
        teamUniform.Clear();
    }


    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind( ref setdeckIndex );
        helper.Bind( ref teamLineageIndex );
        helper.Bind( ref teamIndex );
        helper.Bind( ref teamUniform.itemIndexUniform );
        helper.Bind( ref teamUniform.itemIndexSpike );
        helper.Bind( ref teamUniform.itemIndexUniformAway );
        helper.Bind( ref teamUniform.itemIndexSpikeAway );
    }

    /// <summary>
    /// Columns are read by position in the same order as the binary paths; fewer than seven columns
    /// throws IndexOutOfRangeException.
    /// </summary>
    public override void Deserialize(params string[] args)
    {
        int idx = 0;
        TrySetValue(args[idx++], out setdeckIndex, string.Empty);
        TrySetValue(args[idx++], out teamLineageIndex, string.Empty);
        TrySetValue(args[idx++], out teamIndex, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexUniform, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexSpike, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexUniformAway, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexSpikeAway, string.Empty);

    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind( ref setdeckIndex );
        helper.Bind( ref teamLineageIndex );
        helper.Bind( ref teamIndex );
        helper.Bind( ref teamUniform.itemIndexUniform );
        helper.Bind( ref teamUniform.itemIndexSpike );
        helper.Bind( ref teamUniform.itemIndexUniformAway );
        helper.Bind( ref teamUniform.itemIndexSpikeAway );
    }
}
