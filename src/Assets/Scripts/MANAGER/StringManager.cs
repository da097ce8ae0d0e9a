using System.Collections.Generic;
using System.IO;
using UnityEngine;

// 문자열 표: 컨텐츠의 StringTable.txt (key, Korean, English, ChineseTraditional 열), 글이 없는 키는 키 그대로
public class StringManager : UnitySingleton<StringManager>
{
	public enum Category
	{
		Default,
	}

	private Dictionary<string, string[]> _strings = new Dictionary<string, string[]>();
	private List<string> _columns = new List<string>();

	public string Language { get; set; }

	public void LoadContentsStrings()
	{
		_strings.Clear();
		_columns.Clear();

		string path = Path.Combine(Application.persistentDataPath, "StringTable.txt");
		if (!File.Exists(path))
			return;

		string[] rows = File.ReadAllLines(path);
		if (rows.Length > 0)
			_columns.AddRange(rows[0].Split('\t'));
		for (int i = 1; i < rows.Length; i++)
		{
			string[] cells = rows[i].Split('\t');
			if (cells[0].Length > 0)
				_strings[cells[0]] = cells;
		}
	}

	// TableManager.LoadTables 는 LoadContentsStrings 전에 CardSortUtil.Initialize 로 글을 묻는다: 아직 안 읽었으면 지금 읽는다
	void LoadIfNeeded()
	{
		if (_columns.Count == 0)
			LoadContentsStrings();
	}

	public bool IsExists(string key)
	{
		LoadIfNeeded();
		return _strings.ContainsKey(key);
	}

	public string Get(string key)
	{
		return Get(key, Category.Default.ToString());
	}

	public string Get(string key, Category category)
	{
		return Get(key, category.ToString());
	}

	// category 가 Default 면 현재 언어의 열, 아니면 그 이름의 열 (English ...)
	public string Get(string key, string category)
	{
		LoadIfNeeded();
		string[] cells;
		if (key == null || !_strings.TryGetValue(key, out cells))
			return key;

		string column = category == Category.Default.ToString() ? (Language ?? SupportedLanguages.Default) : category;
		int index = _columns.IndexOf(column);
		if (index < 0)
			index = 1;
		return (index < cells.Length && cells[index].Length > 0) ? cells[index].Replace("\\n", "\n") : key;
	}
}
