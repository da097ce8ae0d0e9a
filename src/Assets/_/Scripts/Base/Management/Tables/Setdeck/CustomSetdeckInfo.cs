/*
 * Holds one row that ties a setdeck index, a lineage index and a player index to four uniform and
 * spike item indices, kept in a CustomSetdeckUniform. The binary Serialize and Deserialize pair
 * and the string Deserialize all visit the seven fields in the same order, and the stored data
 * depends on that order. memberList is not serialized; SetdeckTable fills it when it groups rows
 * that share a setdeckIndex.
 */
using UnityEngine;
using System.Collections.Generic;


public class CustomSetdeckInfo : TableElement
{
    public int setdeckIndex;
    public int teamLineageIndex;
    public int playerIndex;

    public CustomSetdeckUniform teamUniform;

    /// <summary>
    /// Player indices of every row grouped under this setdeckIndex; only the first row loaded for
    /// an index collects them.
    /// </summary>
    public List<int> memberList = new List<int>();

    public CustomSetdeckInfo()
    {
        Clear();
    }

    /// <summary>
    /// teamUniform is a struct, so this assignment copies its four values. memberList is not
    /// copied, so the copy keeps its own empty list.
    /// </summary>
    public CustomSetdeckInfo(CustomSetdeckInfo rvalue)
    {
        this.setdeckIndex = rvalue.setdeckIndex;
        this.teamLineageIndex = rvalue.teamLineageIndex;
        this.playerIndex = rvalue.playerIndex;
        this.teamUniform = rvalue.teamUniform;
    }

    public void Clear()
    {
        setdeckIndex = 0;
        teamLineageIndex = 0;
        playerIndex = 0;
        teamUniform.Clear();
    }


    public override void Serialize(TableElementSerializer helper)
    {
        helper.Bind( ref setdeckIndex );
        helper.Bind( ref teamLineageIndex );
        helper.Bind( ref playerIndex );
        helper.Bind( ref teamUniform.itemIndexUniform );
        helper.Bind( ref teamUniform.itemIndexSpike );
        helper.Bind( ref teamUniform.itemIndexUniformAway );
        helper.Bind( ref teamUniform.itemIndexSpikeAway );
    }

    public override void Deserialize(params string[] args)
    {
        int idx = 0;
        // Columns are read by position; a row with fewer than seven columns throws
        // IndexOutOfRangeException.
        TrySetValue(args[idx++], out setdeckIndex, string.Empty);
        TrySetValue(args[idx++], out teamLineageIndex, string.Empty);
        TrySetValue(args[idx++], out playerIndex, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexUniform, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexSpike, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexUniformAway, string.Empty);
        TrySetValue(args[idx++], out teamUniform.itemIndexSpikeAway, string.Empty);
    }

    public override void Deserialize(TableElementSerializer helper)
    {
        helper.Bind( ref setdeckIndex );
        helper.Bind( ref teamLineageIndex );
        helper.Bind( ref playerIndex );
        helper.Bind( ref teamUniform.itemIndexUniform );
        helper.Bind( ref teamUniform.itemIndexSpike );
        helper.Bind( ref teamUniform.itemIndexUniformAway );
        helper.Bind( ref teamUniform.itemIndexSpikeAway );
    }

}
