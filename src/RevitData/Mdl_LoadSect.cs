namespace RevitData
{
    /// <summary>
    /// Load definition; ElementKind 11 column, 12 beam or wall, 65 slab.
    /// </summary>
    public class Mdl_LoadSect
    {
        public int ID;
        public int No;
        public int ElementKind;
        public string ShapeVal;
        public string strName;
    }
}
