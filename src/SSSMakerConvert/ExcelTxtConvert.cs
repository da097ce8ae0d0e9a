/*
 * Loads a tab-separated text table whole and splits it into rows and cells. It strips double
 * quotes and passes each row with a non-empty cell to a callback, and it logs and rethrows any
 * error.
 */
using System;
using System.IO;

public class ExcelDataCallbackValue
{    
    public int row;
    public string[] data;
    public string dataType;
};


public class ExcelTxtConvert
{
    public delegate void MyExcelDataCallback(ExcelDataCallbackValue value);

	public static void ConvertExcelTable(string fileName, MyExcelDataCallback callback)
	{
        string fileData = string.Empty;
        using (StreamReader reader = File.OpenText(fileName))
        {
            fileData = reader.ReadToEnd();
        }

        ExcelDataCallbackValue cbValue = new ExcelDataCallbackValue();

        try
        {
            char[] splitChar = new char[1] { '\x0009' };
            string[] splitString = new string[1] { "\r\n" };
            // Rows split only on "\r\n", so a file with bare "\n" line ends arrives as a single
            // row. A final CRLF yields a last empty row, which the empty-row check skips.
            string[] allRows = fileData.Split(splitString, StringSplitOptions.None);

            for (int rowIndex = 0; rowIndex < allRows.Length; rowIndex++)
            {
                string rowData = (allRows[rowIndex].Replace("\"", string.Empty));
                cbValue.data = rowData.Split(splitChar);
                cbValue.row = rowIndex;

                // skip all empty row
                int emptyCellCount = 0;
                for (int i = 0; i < cbValue.data.Length; i++)
                {
                    if (cbValue.data[i] != string.Empty)
                        break;
                    else
                        emptyCellCount++;
                }

                if (emptyCellCount == cbValue.data.Length)
                    continue;

                if (cbValue.data[0] == null)
                    break;

                // The same cbValue object goes to every call with only row and data replaced, so a
                // callback that keeps it must copy what it needs.
                callback(cbValue);
            }
        }
        catch (Exception ex)
        {
            UnityEngine.MonoBehaviour.print("ExcelXmlConvert : exception at [" + cbValue.row + ", : " + ex.ToString() );
            throw;
        }
	}
}
