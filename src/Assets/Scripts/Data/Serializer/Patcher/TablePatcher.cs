/*
 * Keeps the downloaded data tables in the app's persistent folder up to date. Awake loads the
 * saved TableSetup record. Patch compares the saved date with the requested one and checks that
 * every listed file still exists, then either reports success at once or starts a coroutine that
 * downloads a zip. On success UpdateTable deletes the old files, extracts the zip and saves the
 * new file list and date, after which the callback passed to Patch receives the outcome. Awake
 * must run before Patch, since Patch reads the loaded record.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Ionic.Zip;

public class TablePatcher : UnityBehaviour
{
    public UISlider progressBar_ = null;
    public UILabel statusLabel_ = null;

    TableSetup _currentTable = null;
    /// <summary>
    /// Stored so that DownloadZip can report when it finishes. A second Patch call replaces it.
    /// </summary>
    PatchCallback _patchCallback = null;

    public delegate void PatchCallback(bool result);

    /// <summary>
    /// Sets the label text and then calls MakePixelPerfect on the label after each change.
    /// </summary>
    String StatusText
    {
        set
        {
            statusLabel_.text = value;
            statusLabel_.MakePixelPerfect();
        }
    }

    void Awake()
    {
        _currentTable = JsonFile.Read<TableSetup>("tables", Application.persistentDataPath);
    }

    /// <summary>
    /// Returns true when a download was started, in which case the callback runs later from the
    /// coroutine. Returns false when the tables are current, in which case the callback has already
    /// been called with true. A date of 0 always forces a download.
    /// </summary>
    public bool Patch(long date, String url, PatchCallback callback)
    {
        _patchCallback = callback;

        if (_currentTable.date != date ||
            IsValidTables() == false ||
            date == 0)
        {
            StartCoroutine(DownloadZip(date, url));
            return true;
        }
        else
        {
            _patchCallback(true);
            return false;
        }
    }

    /// <summary>
    /// A null or empty file list counts as invalid, as does any listed path that no longer exists.
    /// </summary>
    bool IsValidTables()
    {
        if (_currentTable == null)
            return false;
        else if (_currentTable.files == null)
            return false;
        else if (_currentTable.files.Length <= 0)
            return false;

        foreach (String file in _currentTable.files)
        {
            if (System.IO.File.Exists(file) == false)
                return false;
        }

        return true;
    }

    IEnumerator DownloadZip(long date, String url)
    {        
        // 새 파일을 다운로드 한다.
		if( AppManager.IsTaiwan)
		{
			StatusText = "所需內容更新中...";
		}
		else
		{
        StatusText = "필수 컨텐츠 업데이트중...";
		}
		

        progressBar_.value = 0;

        // retryCount counts attempts, so the condition ++retryCount < 3 allows attempts 0, 1 and
        // 2: at most three downloads. Each failure is followed by a 3-second wait, including the
        // last one.
        int retryCount = 0;
        bool result = false;

        do
        {            
            WWW www = new WWW(url);

            // Polls once per frame until the request finishes or reports an error, moving the bar
            // with its progress.
            while (www.isDone == false && www.error == null)
            {
                progressBar_.value = www.progress;
                yield return null;
            }

            if (www.error != null)
            {
				if( AppManager.IsTaiwan)
				{
					StatusText = "網路狀態不穩.";
				}
				else
				{
                StatusText = "네트워크 상태가 불안정합니다.";
				}
                yield return new WaitForSeconds(3);
            }
            else if (www.isDone == true)
            { 
				if( AppManager.IsTaiwan)
				{
					StatusText = "內容安裝中...";
				}
				else
				{
                StatusText = "컨텐츠 설치중...";
				}
  
                progressBar_.value = 1;
                yield return null;

                // Tables are replaced only on a successful download. If all three attempts fail,
                // result stays false and the old files are left in place.
                UpdateTable(date, www.bytes);
                result = true;
                break;
            }

        } while (++retryCount < 3);

        _patchCallback(result);
    }

    /// <summary>
    /// Deletes first, then extracts, then records the date. The record is written only after
    /// ExtractZip returns, so the saved date never refers to files that were not extracted.
    /// </summary>
    void UpdateTable(long date, byte[] zipData)
    {
        // 기존 테이블을 제거
        DeleteCurrentTables();

        // json 파일에 등록
        _currentTable.files = ExtractZip(zipData);
        _currentTable.date = date;

        JsonFile.Write(_currentTable, "tables", Application.persistentDataPath, JsonFile.EncodeType.B64);
    }

    void DeleteCurrentTables()
    {
        if (_currentTable == null)
            return;
        else if (_currentTable.files == null)
            return;
        else if (_currentTable.files.Length <= 0)
            return;

        foreach (String file in _currentTable.files)
        {
            if (System.IO.File.Exists(file) == true)
                System.IO.File.Delete(file);
        }

        // Cleared in memory so that IsValidTables fails until a new list is assigned.
        _currentTable.files = null;
    }

    String[] ExtractZip(byte[] zipData)
    {
        List<string> extractedFiles = new List<string>();

        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(zipData))
        {
            using (ZipInputStream zipStream = new ZipInputStream(ms))
            {
                byte[] buffer = new byte[4028]; //4K 버퍼로 읽는다.

                ZipEntry zipEntry = null;

                while ((zipEntry = zipStream.GetNextEntry()) != null)
                {
                    // Skips any entry whose name contains ".meta" anywhere, not only as the
                    // extension.
                    if( zipEntry.FileName.IndexOf(".meta") >= 0)
						continue;
						
                    // The buffer is replaced whenever an entry is larger than it and never
                    // shrinks, so later smaller entries reuse the bigger array.
                    if (zipEntry.UncompressedSize > buffer.Length)
                        buffer = new byte[zipEntry.UncompressedSize];

                    int readResult = 0;
                    int readCount;
                    // Reads until the entry's full size is reached or Read returns 0. readResult
                    // then holds the number of bytes actually written to the file.
                    while (readResult < (int)zipEntry.UncompressedSize &&
                           (readCount = zipStream.Read(buffer, readResult, (int)zipEntry.UncompressedSize - readResult)) > 0)
                        readResult += readCount;

                    String filePath = System.IO.Path.Combine(Application.persistentDataPath, zipEntry.FileName);

                    // Entries whose combined path resolves outside the persistent folder, such as
                    // "../x", are neither written nor listed.
                    if (IsInsideFolder(Application.persistentDataPath, filePath) == false)
                        continue;

                    using (System.IO.FileStream stream = System.IO.File.Create(filePath))
                    {
                        stream.Write(buffer, 0, readResult);
                        stream.Close();
                    }

                    extractedFiles.Add(filePath);
                }

                zipStream.Close();
            }

            ms.Close();
        }

        return extractedFiles.ToArray();
    }

    /// <summary>
    /// Adds a trailing separator to the base so that sibling folders cannot match. For example, a
    /// base of "/data/app" becomes "/data/app/", so "/data/app2/t.bin" is rejected while
    /// "/data/app/t.bin" passes. The comparison is ordinal and case-sensitive, and an empty base
    /// means the current directory.
    /// </summary>
    bool IsInsideFolder(String baseFolder, String path)
    {
        String basePath = System.IO.Path.GetFullPath(String.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        if (basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) == false &&
            basePath.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString()) == false)
            basePath += System.IO.Path.DirectorySeparatorChar;

        String fullPath = System.IO.Path.GetFullPath(path);
        return fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }
}
