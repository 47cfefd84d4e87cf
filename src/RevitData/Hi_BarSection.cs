using System;
using System.Collections.Generic;
using System.Linq;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// A column, beam or brace section. SectionString holds the parts of the record's ShapeVal
    /// ("kind,sizes...,material,ID,"); the sizes go to B, H, U, T, D, F, U1, T1, D1, F1 by the
    /// letters of the kind's size parameters (Hi_TString.GetSecCharByType), or in that order for
    /// a kind without a list.
    /// </summary>
    public class Hi_BarSection
    {
        private readonly Dictionary<string, double> m_Sizes = new Dictionary<string, double>();

        internal Hi_BarSection(Mdl_Section sect)
        {
            ID = sect.ID;
            Name = sect.Name;
            SecKind = sect.Kind;
            Material = sect.Mat;
            SectionString = (sect.ShapeVal ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

            List<string> letters = Hi_TString.GetSecCharByType((EN_SECTIONTYPE)SecKind);
            if (letters.Count == 0)
            {
                letters = new List<string> { "B", "H", "U", "T", "D", "F", "U1", "T1", "D1", "F1" };
            }
            for (int i = 1; i < SectionString.Count - 2 && i <= letters.Count; i++)
            {
                m_Sizes[letters[i - 1]] = Convert.ToDouble(SectionString[i], System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public int ID { get; private set; }

        public string Name { get; private set; }

        /// <summary>Section kind, an EN_SECTIONTYPE value.</summary>
        public int SecKind { get; private set; }

        /// <summary>Material code (Mdl_Section.Mat).</summary>
        public int Material { get; private set; }

        public List<string> SectionString { get; private set; }

        public double B { get { return Size("B"); } }

        public double H { get { return Size("H"); } }

        public double U { get { return Size("U"); } }

        public double T { get { return Size("T"); } }

        public double D { get { return Size("D"); } }

        public double F { get { return Size("F"); } }

        public double U1 { get { return Size("U1"); } }

        public double T1 { get { return Size("T1"); } }

        public double D1 { get { return Size("D1"); } }

        public double F1 { get { return Size("F1"); } }

        private double Size(string strLetter)
        {
            double d;
            return m_Sizes.TryGetValue(strLetter, out d) ? d : 0;
        }
    }
}
