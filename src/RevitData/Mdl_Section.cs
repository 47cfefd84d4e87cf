namespace RevitData
{
    /// <summary>
    /// Bar section; ShapeVal is "kind,dims...,mat,ID,".
    /// </summary>
    public class Mdl_Section
    {
        public int ID;
        public int No;
        public string Name;
        public int Kind;
        public int Mat;
        public string ShapeVal;
    }
}
