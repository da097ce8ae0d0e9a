/*
 * Saved record of the installed tables: their patch date and file paths.
 */
using System;

public class TableSetup : JsonObject
{
    public long date;
    public String[] files;
}
