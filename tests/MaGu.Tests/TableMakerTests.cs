using System.IO;
using Xunit;

public class TableMakerTests
{
    static string MakeTables(string table, string rows)
    {
        string dir = Path.Combine(Path.GetTempPath(), "MaGuTables" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(dir, "Tables"));
        File.WriteAllText(Path.Combine(dir, "Tables", table + ".txt"), rows.Replace("\n", "\r\n"));
        Directory.SetCurrentDirectory(dir);
        UnityEngine.Application.persistentDataPath = Path.Combine(dir, "persistent");
        return dir;
    }

    // 탭 구분 글 표 -> .bytes -> TableUtil 이 같은 행으로 읽음
    [Fact]
    public void TextTableBecomesBinaryAndReadsBack()
    {
        MakeTables("DerbyRankTable", "index\trankName\timageName\tscoreFrom\tscoreTo\tguny\tr1\tr2\tr3\n"
            + "1\tRookie\trank_01\t0\t999\t100\t0\t0\t0\n2\t\"Slugger\"\trank_02\t1000\t4999\t500\t7001\t0\t0\n\t\t\t\t\t\t\t\t\n");
        string bytes = Path.Combine(UnityEngine.Application.persistentDataPath, "DerbyRankTable.bytes");
        new TableConverterBase<DerbyRankInfo>(1, "Tables/DerbyRankTable.txt", bytes);

        System.Collections.Generic.List<DerbyRankInfo> rows = new System.Collections.Generic.List<DerbyRankInfo>();
        Assert.True(TableUtil<DerbyRankInfo>.Load("DerbyRankTable", (i, data) => rows.Add(data)));
        Assert.Equal(new[] { 1, 2 }, rows.ConvertAll(r => r.index));
        Assert.Equal("Slugger", rows[1].rankName);
        Assert.Equal(7001, rows[1].rewardItem[0]);
        Assert.Equal(4999, rows[1].scoreTo);
    }

    // 숫자가 아닌 int 칸은 0, 칸이 모자란 행에서 변환이 멈춘다 (뒤 행은 빠짐); 없는 표는 false
    [Fact]
    public void BadCellsAreZeroOrStopTheTable()
    {
        MakeTables("DerbyRankTable", "index\trankName\timageName\tscoreFrom\tscoreTo\tguny\tr1\tr2\tr3\n"
            + "1\tRookie\trank_01\t0\t999\t100\t0\t0\t0\n2\tPro\trank_02\tlots\t10\t0\t0\t0\t0\n3\tShort\n4\tLate\trank_04\t1\t2\t3\t0\t0\t0\n");
        new TableConverterBase<DerbyRankInfo>(1, "Tables/DerbyRankTable.txt", Path.Combine(UnityEngine.Application.persistentDataPath, "DerbyRankTable.bytes"));

        System.Collections.Generic.List<DerbyRankInfo> rows = new System.Collections.Generic.List<DerbyRankInfo>();
        Assert.True(TableUtil<DerbyRankInfo>.Load("DerbyRankTable", (i, data) => rows.Add(data)));
        Assert.Equal(new[] { 1, 2, 3 }, rows.ConvertAll(r => r.index));
        Assert.Equal(0, rows[1].scoreFrom);
        Assert.Equal(10, rows[1].scoreTo);

        Assert.False(TableUtil<DerbyRankInfo>.Load("NoSuchTable", (i, data) => { }));
    }
}
