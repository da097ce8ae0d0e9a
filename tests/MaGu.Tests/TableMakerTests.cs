/*
 * Builds a small tab-separated table in a fresh temp folder, converts it to a .bytes file with
 * TableConverterBase, and reads it back through TableUtil to check how quoted cells, bad numbers
 * and short rows are handled. MakeTables must run before each conversion, because the converter
 * gets a relative source path and an output under the persistent data path, and MakeTables sets
 * both the working directory and that path.
 */
using System.IO;
using Xunit;

public class TableMakerTests
{
    static string MakeTables(string table, string rows)
    {
        // The Guid suffix gives each call its own folder, so the second conversion never finds the
        // first call's table or .bytes output.
        string dir = Path.Combine(Path.GetTempPath(), "MaGuTables" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Tables"));
        File.WriteAllText(Path.Combine(dir, "Tables", table + ".txt"), rows.Replace("\n", "\r\n"));
        Directory.SetCurrentDirectory(dir);
        UnityEngine.Application.persistentDataPath = Path.Combine(dir, "persistent");
        return dir;
    }

    // 따옴표는 빠진다; 숫자가 아닌 int 칸은 0; 칸이 모자란 행은 변환을 예외로 멈춘다 (반쯤 된 표로 넘어가지 않음); 없는 표는 false
    // (글 표 -> .bytes -> TableUtil 의 보통 길은 StartupTests 가 지나간다)
    [Fact]
    public void BadCellsAreZeroOrStopTheTable()
    {
        string rows12 = "index\trankName\timageName\tscoreFrom\tscoreTo\tguny\tr1\tr2\tr3\n"
            + "1\t\"Rookie\"\trank_01\t0\t999\t100\t7001\t0\t0\n2\tPro\trank_02\tlots\t10\t0\t0\t0\t0\n";
        MakeTables("DerbyRankTable", rows12 + "3\tShort\n4\tLate\trank_04\t1\t2\t3\t0\t0\t0\n");
        Assert.ThrowsAny<System.Exception>(() => new TableConverterBase<DerbyRankInfo>(1, "Tables/DerbyRankTable.txt", Path.Combine(UnityEngine.Application.persistentDataPath, "DerbyRankTable.bytes")));

        // The same rows without the short row 3, so this conversion completes and rows 1, 2 and 4
        // can be read back.
        MakeTables("DerbyRankTable", rows12 + "4\tLate\trank_04\t1\t2\t3\t0\t0\t0\n");
        new TableConverterBase<DerbyRankInfo>(1, "Tables/DerbyRankTable.txt", Path.Combine(UnityEngine.Application.persistentDataPath, "DerbyRankTable.bytes"));

        System.Collections.Generic.List<DerbyRankInfo> rows = new System.Collections.Generic.List<DerbyRankInfo>();
        Assert.True(TableUtil<DerbyRankInfo>.Load("DerbyRankTable", (i, data) => rows.Add(data)));
        Assert.Equal(new[] { 1, 2, 4 }, rows.ConvertAll(r => r.index));
        Assert.Equal("Rookie", rows[0].rankName);
        Assert.Equal(7001, rows[0].rewardItem[0]);
        Assert.Equal(0, rows[1].scoreFrom);
        Assert.Equal(10, rows[1].scoreTo);

        Assert.False(TableUtil<DerbyRankInfo>.Load("NoSuchTable", (i, data) => { }));
    }
}
