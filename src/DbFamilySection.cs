/*
 * Maps one row of the BARSECTION table to an object through LINQ to SQL column attributes. No is
 * the primary key and every other column is held as a string. Copy overwrites one instance with
 * the values of another.
 */
using System.Data.Linq.Mapping;

using RevitTool.Element;
using RevitTool.Geo;

namespace RevitModel
{
    /// <summary>
    /// 数据库模型链接
    /// </summary>
    [Table(Name = "BARSECTION")]
    public class DbFamilySection
    {
        /// <summary>
        /// Copy uses reflection to walk every public property declared on DbFamilySection and
        /// assigns the value read from dbIn, so a new property is picked up without changes here.
        /// That holds only while each property has a public setter: a get-only one makes SetValue
        /// throw. A null dbIn makes GetValue throw.
        /// </summary>
        public void Copy(DbFamilySection dbIn)
        {
            foreach (System.Reflection.PropertyInfo p in typeof(DbFamilySection).GetProperties())
            {
                p.SetValue(this, p.GetValue(dbIn, null), null);
            }
        }

        [Column(IsPrimaryKey = true, Name = "No")]
        public int No { get; set; }

        [Column(Name = "Dep")]
        public string Dep { get; set; }

        [Column(Name = "BarType")]
        public string BarType { get; set; }

        [Column(Name = "Name")]
        public string Name { get; set; }

        [Column(Name = "Kind")]
        public string Kind { get; set; }

        [Column(Name = "Mat")]
        public string Mat { get; set; }

        [Column(Name = "B")]
        public string B { get; set; }

        [Column(Name = "H")]
        public string H { get; set; }

        [Column(Name = "U")]
        public string U { get; set; }

        [Column(Name = "T")]
        public string T { get; set; }

        [Column(Name = "D")]
        public string D { get; set; }

        [Column(Name = "F")]
        public string F { get; set; }

        [Column(Name = "U1")]
        public string U1 { get; set; }

        [Column(Name = "T1")]
        public string T1 { get; set; }

        [Column(Name = "D1")]
        public string D1 { get; set; }

        [Column(Name = "F1")]
        public string F1 { get; set; }

        [Column(Name = "PATH")]
        public string PATH { get; set; }

        [Column(Name = "NOTE")]
        public string NOTE { get; set; }
    }
}
