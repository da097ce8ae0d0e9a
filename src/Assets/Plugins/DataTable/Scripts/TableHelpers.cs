/*
 * BinaryTableReader supplies record fields from a binary file, reading one value per Bind call in
 * whatever order a TableElement binds them. If the file cannot be opened, or after Dispose, valid
 * is false and Bind leaves fields unchanged.
 */
using System;
using System.IO;
using UnityEngine;

public class BinaryTableReader : IDisposable, TableElementSerializer
{
	public BinaryReader	reader		= null;
	public Stream		stream		= null;
	public bool			valid		= true;

	public BinaryTableReader(string fileName)
	{
		try
		{
			// For fileName "Coach" this opens Coach.bytes under Application.persistentDataPath.
			string filePath	= Path.Combine(Application.persistentDataPath, string.Format("{0}.bytes", fileName));

			FileStream st	= new FileStream(filePath, FileMode.Open, FileAccess.Read);
			stream			= st;
			reader			= new BinaryReader(st);
			valid			= true;
		}
		catch(Exception e)
		{
			MonoBehaviour.print("BinaryTableReader : exception occurred : " + e.ToString());
			valid			= false;
		}
	}

	public void Bind(ref string outval)
	{
		// A null string becomes empty even when the reader is invalid, so bound strings never stay
		// null.
		if (null == outval)
			outval		= string.Empty;

		if (false == valid)
			return;

		outval			= reader.ReadString();
	}

	public void Bind(ref int outval)
	{
		if (false == valid)
			return;

		outval			= reader.ReadInt32();
	}

	public void Bind(ref float outval, bool load = false)
	{
		if (false == valid)
			return;

		outval			= reader.ReadSingle();
	}

	public void Bind(ref bool outval)
	{
		if (false == valid)
			return;

		outval			= reader.ReadBoolean();
	}

	public void Dispose()
	{
		if (null != stream)
			stream.Dispose();

		if (null != reader)
			reader.Close();

		reader		= null;
		stream		= null;
		valid		= false;
	}
}
