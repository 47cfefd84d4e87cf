namespace RevitData
{
    /// <summary>
    /// A column on a joint of the floor; Point is the column's centre.
    /// </summary>
    public class Hi_ColumnSeg : Hi_LineSeg
    {
    }
}
