namespace AlviVex
{
    /// <summary>
    /// How ListViewColumnSorter compares a column: Alpha by text, Numeric by text read as a number,
    /// and Integer, DateTime and FileSize by the int, DateTime and long held in each cell's Tag.
    /// </summary>
    public enum LVCS_DataType
    {
        Alpha,
        Numeric,
        Integer,
        DateTime,
        FileSize
    }
}
