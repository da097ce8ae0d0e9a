using System;
using System.IO;
using System.IO.Compression;

// 표 변환기의 시작: Tables/{이름}.txt 를 TableManager.LoadTables 가 읽는 이름과 형으로 .bytes 로 바꾸고 zip 으로 묶는다.
// .txt 그대로 쓰는 표 (StringTable) 는 그대로 묶는다.
public static class TableMaker
{
    static string _outDir;

    static void Convert<T>(string name) where T : TableElement, new()
    {
        string txt = Path.Combine("Tables", name + ".txt");
        if (File.Exists(txt))
            new TableConverterBase<T>(1, txt, Path.Combine(_outDir, name + ".bytes"));
    }

    public static int Main(string[] args)
    {
        string tablesDir = args[0], zipPath = args[1];
        _outDir = Path.Combine(Path.GetTempPath(), "MaGuTableMaker" + Environment.ProcessId);
        Directory.CreateDirectory(_outDir);
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetFullPath(tablesDir)));

        Convert<DerbyRankInfo>("DerbyRankTable");
        File.Copy(Path.Combine("Tables", "StringTable.txt"), Path.Combine(_outDir, "StringTable.txt"), true);

        File.Delete(zipPath);
        ZipFile.CreateFromDirectory(_outDir, zipPath);
        Directory.Delete(_outDir, true);
        Console.WriteLine("TableMaker: " + zipPath);
        return 0;
    }
}
