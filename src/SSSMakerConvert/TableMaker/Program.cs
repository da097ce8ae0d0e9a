/*
 * Builds a zip of converted game tables. Main moves to the parent of the tables folder and
 * converts each Tables/{name}.txt that exists into {name}.bytes in a per-process temporary folder.
 * It copies StringTable.txt unchanged, replaces the zip at the given path with that folder's
 * contents, and then deletes the folder. _outDir is set once in Main and read by every Convert
 * call, so it must be set before the first conversion.
 */
using System;
using System.IO;
using System.IO.Compression;

// 표 변환기의 시작: Tables/{이름}.txt 를 TableManager.LoadTables 가 읽는 이름과 형으로 .bytes 로 바꾸고 zip 으로 묶는다.
// .txt 그대로 쓰는 표 (StringTable) 는 그대로 묶는다.
public static class TableMaker
{
    static string _outDir;

    /// <summary>
    /// A missing .txt is skipped without error, so the zip simply lacks that table. The converter
    /// object is created for its constructor's work and is not kept.
    /// </summary>
    static void Convert<T>(string name) where T : TableElement, new()
    {
        string txt = Path.Combine("Tables", name + ".txt");
        if (File.Exists(txt))
            new TableConverterBase<T>(1, txt, Path.Combine(_outDir, name + ".bytes"));
    }

    public static int Main(string[] args)
    {
        // zipPath is made absolute before the working directory changes, so a relative path still
        // resolves against the caller's folder.
        string tablesDir = args[0], zipPath = Path.GetFullPath(args[1]);
        // The process id in the folder name keeps two concurrent runs from writing into the same
        // output folder.
        _outDir = Path.Combine(Path.GetTempPath(), "MaGuTableMaker" + Environment.ProcessId);
        Directory.CreateDirectory(_outDir);
        // Convert reads Tables/{name}.txt relative to this folder, which lines up when the last
        // part of tablesDir is Tables.
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Path.GetFullPath(tablesDir)));

        // TableManager.LoadTables 의 순서 (ProspectTable.LoadProspectTables, SetdeckTable.LoadTable 포함)
        Convert<TitleNameInfo>("TitleNameTable");
        Convert<PlayerPoseInfo>("PoseTable");
        Convert<StuffInfo>("StuffInfoTable");
        Convert<PlayerCardInfo>("PlayerTable");
        // The player, staff and cheer tables share the PlayerCardInfo row type, as several later
        // groups share theirs. Each table is still written to its own .bytes file.
        Convert<PlayerCardInfo>("StaffTable");
        Convert<PlayerCardInfo>("CheerTable");
        Convert<ItemCardInfo>("ItemTable");
        Convert<PackCardInfo>("PackTable");
        Convert<ChoicePackCardInfo>("ChoicePack");
        Convert<ShopListInfo>("ShopListTable");
        Convert<SpecialFormInfoBatter>("BStanceTable");
        Convert<SpecialFormInfoPitcher>("PStanceTable");
        Convert<PotentialInfo>("PotentialTable");
        Convert<ChangeablePotentialInfo>("ChangeablePotentialTable");
        Convert<LeadershipInfo>("LeadershipTable");
        Convert<TeamInfo>("TeamNotes");
        Convert<StarPlayerInfo>("StarPlayerTable");
        Convert<ProspectBasicInfoBatter>("ProspectStatTableBatter");
        Convert<ProspectBasicInfoPitcher>("ProspectStatTablePitcher");
        Convert<ProspectNameInfo>("ProspectNameKBOFirst");
        Convert<ProspectNameInfo>("ProspectNameKBOLast");
        Convert<ProspectNameInfo>("ProspectNameCPBLFirst");
        Convert<ProspectNameInfo>("ProspectNameCPBLLast");
        Convert<ProspectNameInfo>("ProspectNameMLBFirst");
        Convert<ProspectNameInfo>("ProspectNameMLBFirst_e");
        Convert<ProspectNameInfo>("ProspectNameMLBLast");
        Convert<ProspectNameInfo>("ProspectNameMLBLast_e");
        Convert<ProspectStyleInfo>("ProspectStyle");
        Convert<ProspectPotenInfo>("ProspectPoten");
        Convert<ProspectPitchAbilInfo>("ProspectPitchAbility");
        Convert<ProspectAddPitchInfo>("ProspectAdditionalPitch");
        Convert<ProspectChangeNameInfo>("ProspectChangeNameKBO");
        Convert<ProspectChangeNameMLBInfo>("ProspectChangeNameMLB");
        Convert<SetdeckInfoPlayer>("SetdeckTable");
        Convert<SetdeckInfoStaff>("StaffSetdeckTable");
        Convert<TeamCustomSetdeckInfo>("TeamCustomSetdeckTable");
        Convert<TeamCustomSetdeckInfo>("StaffCustomSetdeckTable");
        Convert<TeamCustomSetdeckInfo>("StaffLineCustomSetdeckTable");
        Convert<CustomSetdeckInfo>("UniformCustomSetdeckInfo");
        Convert<DerbyDifficultyInfo>("DerbyDifficultyTable");
        Convert<DerbyPitcherInfo>("DerbyPitcherTable");
        Convert<DualPositionInfo>("DualPositionTable");
        Convert<GiftBoxTextInfo>("GiftBoxTextTable");
        Convert<DerbyBuffItemInfo>("DerbyBuffTable");
        Convert<AttendanceAccrueInfo>("AttendanceTable_accrue");
        Convert<AttendanceChainInfo>("AttendanceTable_chain");
        Convert<MapInfo>("MapTable");
        Convert<DerbyRankInfo>("DerbyRankTable");
        Convert<BasicTeamItem>("BasicTeamItems");
        Convert<MeshItem>("Meshtable");
        Convert<ContentsOptionInfo>("ContentsOption");
        Convert<CoachTrainingInfo>("CoachTrainingTable");
        Convert<CoachTrainingAbilInfo>("CoachTrainingAbilTable");
        Convert<CoachTrainingStuffInfo>("CoachTrainingStuffTable");
        Convert<PotentialInfo>("CoachTrainingPotentialTable");
        Convert<GemCostInfo>("GemCost");
        Convert<LiveCardInfo>("LiveCardTable");
        // Unlike Convert, this copy throws if StringTable.txt is missing, which stops the run
        // before any zip is written.
        File.Copy(Path.Combine("Tables", "StringTable.txt"), Path.Combine(_outDir, "StringTable.txt"), true);

        // CreateFromDirectory fails if the target file exists, so any earlier zip is removed
        // first. File.Delete does nothing when there is no file.
        File.Delete(zipPath);
        ZipFile.CreateFromDirectory(_outDir, zipPath);
        Directory.Delete(_outDir, true);
        Console.WriteLine("TableMaker: " + zipPath);
        return 0;
    }
}
