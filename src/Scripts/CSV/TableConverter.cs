/*
 * Reads text tables through ExcelTxtConvert into a list of row objects, and can write that list
 * out as a binary file. Each row type derives from TableElement. It reads one row from string
 * cells using the quote-stripping TrySetValue helpers. It also binds its fields to a
 * TableElementSerializer for binary reads and writes. TableConverterBase<T> drives the conversion:
 * its constructors load a table at once, AddConvertData appends another table after the rows
 * already loaded, and the whole list is written when saveBinary is set.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using System.Xml.XPath;

using MaGuClientEnums;


public abstract class TableElement
{
	public abstract void Serialize(TableElementSerializer helper);
	/// <summary>
	/// Fills the row from the already split cells of one text line, in the row type's own column
	/// order.
	/// </summary>
	public abstract void Deserialize(params string[] args);
	/// <summary>
	/// Must bind the same fields in the same order as Serialize, or every field after the first
	/// mismatch is read from the wrong place.
	/// </summary>
	public abstract void Deserialize(TableElementSerializer helper);

	protected TableElement()
	{
	}

	/// <summary>
	/// Every overload removes all double-quote characters before parsing, so a cell "\"12\"" reads
	/// as 12. The char, byte, short and double forms throw ArgumentException on bad input. The int,
	/// long, float and DateTime forms return false and leave the default value instead.
	/// </summary>
	protected bool TrySetValue(string arg, out char value, string logName = "")
	{
		if (Char.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			throw new ArgumentException(string.Format("Parameter is not valid. {0}.{1}", this.GetType().ToString(), logName), arg);
		return true;
	}

	protected bool TrySetValue(string arg, out byte value, string logName = "")
	{
		if (byte.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			throw new ArgumentException(string.Format("Parameter is not valid. {0}.{1}", this.GetType().ToString(), logName), arg);
		return true;
	}

	protected bool TrySetValue(string arg, out short value, string logName = "")
	{
		if (Int16.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			throw new ArgumentException(string.Format("Parameter is not valid. {0}.{1}", this.GetType().ToString(), logName), arg);
		return true;
	}

	/// <summary>
	/// The row types ignore this result, so an empty or non-numeric int cell silently becomes 0.
	/// </summary>
	protected bool TrySetValue(string arg, out int value, string logName = "")
	{
		if (Int32.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			return false;
		return true;
	}

	protected bool TrySetValue(string arg, out long value, string logName = "")
	{
		if (Int64.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			return false;
		return true;
	}

	/// <summary>
	/// Parsing follows the current culture's number format, as in the other numeric overloads.
	/// </summary>
	protected bool TrySetValue(string arg, out float value, string logName = "")
	{
		if (Single.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			return false;
		return true;
	}

	protected bool TrySetValue(string arg, out double value, string logName = "")
	{
		if (Double.TryParse(arg.Replace("\"", string.Empty), out value) == false)
			throw new ArgumentException(string.Format("Parameter is not valid. {0}.{1}", this.GetType().ToString(), logName), arg);
		return true;
	}

	/// <summary>
	/// Accepts "0", "1" and the empty cell before falling back to bool.TryParse. So "True" or
	/// "false" also work in any letter case, but any other text throws.
	/// </summary>
	protected bool TrySetValue(string arg, out bool value, string logName = "")
	{
		string arg1 = arg.Replace("\"", string.Empty);

		if (arg1 == "0") { value = false; return true; }
		else if (arg1 == "1") { value = true; return true; }
		else if (arg1 == string.Empty) { value = false; return true; }
		else if (bool.TryParse(arg1, out value) == false)
			throw new ArgumentException(string.Format("Parameter is not valid. {0}.{1}", this.GetType().ToString(), logName), arg1);

		return true;
	}

	protected bool TrySetValue(string arg, out DateTime dt, string logName = "")
	{
		return DateTime.TryParse(arg.Replace("\"", string.Empty), out dt);
	}

	/// <summary>
	/// Enum.Parse is case-insensitive here and throws on a name it cannot match, so this never
	/// returns false.
	/// </summary>
	protected bool TrySetValue<T>(Type enumType, string arg, out T value, string logName = "")
		where T : struct
	{
		value = (T)Enum.Parse(enumType, arg.Replace("\"", string.Empty), true);
		return true;
	}

	/// <summary>
	/// Cannot fail: only quotes are removed, and surrounding spaces are kept.
	/// </summary>
	protected bool TrySetValue(string arg, out string str, string logName = "")
	{
		str = arg.Replace("\"", string.Empty);
		return true;
	}
}

/// <summary>
/// Builds mydata, the in-memory list of rows of T, from one or more text tables.
/// </summary>
public class TableConverterBase<T> where T : TableElement, new()
{
	int headerRowIndex;
	int maxNumColumns;
	/// <summary>
	/// Position in mydata where the current table's rows start: zero for the first table, or the
	/// earlier row count after AddConvertData.
	/// </summary>
	int baseIndex;

	T dummy = new T();
	public List<T> mydata = new List<T>();

	/// <summary>
	/// Every constructor runs the whole conversion at once. This one and the maxNumColumns form
	/// always write binaryName; the saveBinary form writes it only on request.
	/// </summary>
	public TableConverterBase(int headerRowIndex_, string txtName, string binaryName)
	{
		this.headerRowIndex = headerRowIndex_;
		this.maxNumColumns = 100;
		this.baseIndex = 0;

		ConvertTable(txtName, binaryName, true);
	}

	public TableConverterBase(int headerRowIndex_, string txtName, string binaryName, bool saveBinary)
	{
		this.headerRowIndex = headerRowIndex_;
		this.maxNumColumns = 100;
		this.baseIndex = 0;

		ConvertTable(txtName, binaryName, saveBinary);
	}

	public TableConverterBase(int headerRowIndex_, string txtName, string binaryName, int maxNumColumns_)
	{
		this.headerRowIndex = headerRowIndex_;
		this.maxNumColumns = maxNumColumns_;
		this.baseIndex = 0;

		ConvertTable(txtName, binaryName, true);
	}


	/// <summary>
	/// Appends another table. With 5 rows already loaded, baseIndex becomes 5, so the new table's
	/// first row lands in mydata[5].
	/// </summary>
	public void AddConvertData(int headerRowIndex_, string txtName, string binaryName, bool saveBinary)
	{
		this.headerRowIndex = headerRowIndex_;
		this.maxNumColumns = 100;
		this.baseIndex = OnGetDataCount();

		ConvertTable(txtName, binaryName, saveBinary);
	}


	void OnSerializeHeader(TableElementSerializer helper)
	{
		dummy.Serialize(helper);
	}

	void OnSerializeData(TableElementSerializer helper, int index)
	{
		if (this.mydata.Count <= this.baseIndex + index)
		{
			while (this.mydata.Count <= this.baseIndex + index)
				this.mydata.Add(new T());
		}

		this.mydata[this.baseIndex + index].Serialize(helper);
	}

	void OnDeserializeData(int index, params string[] args)
	{
		// Pads the list with fresh T instances up to the target slot. With baseIndex 10, index 2
		// and Count 10, three rows are added and row 12 is filled.
		if (this.mydata.Count <= this.baseIndex + index)
		{
			while (this.mydata.Count <= this.baseIndex + index)
				this.mydata.Add(new T());
		}

		this.mydata[this.baseIndex + index].Deserialize(args);
	}

	int OnGetDataCount()
	{
		return this.mydata.Count;
	}

	void TableCallback(ExcelDataCallbackValue val)
	{
		// Rows above headerRowIndex are skipped, and a row equal to it maps to index 0. For
		// example, header 3 and row 5 give index 2.
		if (headerRowIndex > val.row)
		{
			return;
		}

		int index = val.row - headerRowIndex;

		OnDeserializeData(index, val.data);
	}

	void BinaryWrite(string fileName)
	{
		// Open stream to user file
		using (BinaryTableWriter helper = new BinaryTableWriter(fileName))
		{
			int dataCount = this.OnGetDataCount();
			// Binary layout: the int row count first, then each row's Serialize output in list
			// order.
			helper.writer.Write(dataCount);
			for (int i = 0; i < dataCount; ++i)
				this.OnSerializeData(helper, i);
		}
	}

	void ConvertTable(string txtName, string binaryName, bool saveBinary)
	{
		// The folder is looked up relative to the process working directory. With no Tables
		// folder, nothing is loaded and mydata stays as it was.
		bool dir_exist = System.IO.Directory.Exists("Tables");
		if(dir_exist == false)
			return;
		
		ExcelTxtConvert.ConvertExcelTable(txtName, TableCallback);

		if (saveBinary == true)
		{
			// Reset so the binary file covers the whole list, including rows from earlier tables,
			// not only the table just added.
			baseIndex = 0;
			BinaryWrite(binaryName);
		}
	}
}
