namespace RevitData
{
    /// <summary>
    /// Slab (room) bounded by the grids in GridsID ("gid,gid,"); vertices are comma lists.
    /// </summary>
    public class Mdl_Slab
    {
        public int ID;
        public int No;
        public int StdFlrID;
        public string GridsID;
        public string VertexX;
        public string VertexY;
        public string VertexZ;
        public float xc;
        public float yc;
        public int RoomIsHole;
        public int cc;
        public int Thickness;
        public float dead;
        public float live;
        public int TransWay;
        public float Ang1;
        public float Ang2;
        public int nEdge;
        public string EdgeSupport;
        public int Shape;
        public int HollowSlabID;
    }
}
