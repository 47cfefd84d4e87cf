using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// A slab (room) of the floor. BoundaryPlan is its outline on the grids (Z: height above the
    /// floor top, set only for a sloped slab); BoundaryPlanIn the outline pulled back to the faces
    /// of the beams and walls along it, SlabEdgeEccs[i] being how far edge i of BoundaryPlan is
    /// pulled in. EccZ is the slab top above the floor top (mm).
    /// </summary>
    public class Hi_SlabSeg
    {
        public int ID { get; internal set; }

        public int Thickness { get; internal set; }

        public double EccZ { get; internal set; }

        /// <summary>The slab kind (Mdl_Slab.Shape); above 1 a prefabricated slab.</summary>
        public int PlaoType { get; internal set; }

        /// <summary>The whole room is a hole.</summary>
        public bool IsRoomHole { get; internal set; }

        public bool IsSloped { get; internal set; }

        /// <summary>Unit upward normal of the slab plane.</summary>
        public Mi_XYZ VectorNormal { get; internal set; }

        public Mi_Area BoundaryPlan { get; internal set; }

        public Mi_Area BoundaryPlanIn { get; internal set; }

        public List<double> SlabEdgeEccs { get; internal set; }

        public List<Mi_Area> SlabHoleBoundary { get; internal set; }

        public Hi_BuildFloor bdrFloor { get; internal set; }
    }
}
