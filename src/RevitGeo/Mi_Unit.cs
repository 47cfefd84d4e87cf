namespace RevitGeo
{
    public static class Mi_Unit
    {
        /// <summary>Millimetres in one foot.</summary>
        public const double FtToMM = 304.8;
    }
}
