/*
 * TableElementSerializer is the interface that table rows bind their fields to, with one Bind per
 * value type. BinaryTableWriter implements it by writing each bound value to a new binary file in
 * call order.
 */
using System;
using System.IO;

#region -- helper types for serialization.

public interface TableElementSerializer
{
    void Bind(ref string outval);
    void Bind(ref int outval);
    void Bind(ref float outval, bool load = false);
    void Bind(ref bool outval);
}

public class BinaryTableWriter : IDisposable, TableElementSerializer
{
    public FileStream stream;
    public BinaryWriter writer;

    public BinaryTableWriter(string fileName) {
        // FileMode.Create replaces any existing file of that name.
        stream = new FileStream(fileName, FileMode.Create);
        writer = new BinaryWriter(stream);
    }

    #region HELPER BINARYWRITER FUNCTIONS ===========================================================

    /// <summary>
    /// A null string is replaced by an empty one before writing, and since it is passed by ref, the
    /// element's own field becomes empty too.
    /// </summary>
    public void Bind(ref string outval) {
        if (outval == null) outval = string.Empty;
        writer.Write(outval);
    }

    public void Bind(ref int outval) {        
        writer.Write(outval);
    }

    public void Bind(ref float outval, bool load = false) {
        writer.Write(outval);
    }

    public void Bind(ref bool outval) {
        writer.Write(outval);
    }

    /// <summary>
    /// The fields are set to null afterward, so any Bind after Dispose throws
    /// NullReferenceException.
    /// </summary>
    public void Dispose() {
        stream.Dispose();
        writer.Close();

        this.stream = null;
        this.writer = null;
    }
    #endregion
}

#endregion
