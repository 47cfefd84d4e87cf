namespace RevitData
{
    /// <summary>
    /// A brace between two joints of the floor.
    /// </summary>
    public class Hi_BraceSeg : Hi_LineSeg
    {
    }
}
