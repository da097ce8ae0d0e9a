/*
 * Loads a binary table for any row type T. The file starts with a row count, followed by that many
 * rows. Each row is rebuilt through T's binary Deserialize and handed to the callback together
 * with its zero-based position.
 */
using UnityEngine;

public static class TableUtil<T> where T : TableElement, new()
{
    public delegate void TableDataCallback(int index, T data);

    public static bool Load(string name, TableDataCallback callback)
    {
        using (BinaryTableReader binarytable = new BinaryTableReader(name))
        {
            // Returns false before reading any row, so the callback is never called for a table
            // that cannot be opened.
            if(binarytable.valid == false)
            {
                string message = string.Format("Could Not Found: {0}", name);
                return false;
            }

            // Rows are read back to back from the same reader, so each row's fields must appear in
            // the order its Deserialize binds them.
            int count = binarytable.reader.ReadInt32();

            for (int i = 0; i < count; ++i)
            {
                T data = new T();
                data.Deserialize(binarytable);
                callback(i, data);
            }
        }

        return true;
    }
}
