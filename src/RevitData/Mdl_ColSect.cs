namespace RevitData
{
    /// <summary>
    /// Column section.
    /// </summary>
    public class Mdl_ColSect : Mdl_Section
    {
    }
}
