namespace RevitData
{
    /// <summary>
    /// Beam section.
    /// </summary>
    public class Mdl_BeamSect : Mdl_Section
    {
    }
}
