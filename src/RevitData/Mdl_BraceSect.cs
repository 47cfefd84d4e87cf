namespace RevitData
{
    /// <summary>
    /// Brace section.
    /// </summary>
    public class Mdl_BraceSect : Mdl_Section
    {
    }
}
