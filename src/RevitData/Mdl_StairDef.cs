/*
 * Plain record of one stair definition: an ID, a No, and integer fields whose names follow the
 * structural program's column numbers rather than what each value stands for. Nothing here reads
 * or checks the values, so each field is only as meaningful as the table it is filled from.
 */
namespace RevitData
{
    /// <summary>
    /// Stair definition; the columns keep the structural program's numbering.
    /// </summary>
    public class Mdl_StairDef
    {
        public int ID;
        public int No;
        /// <summary>
        /// The fields start at Col2, not Col1, so the number in each name matches that column's
        /// position and not a count from one.
        /// </summary>
        public int Col2;
        public int Col3;
        public int Col4;
        public int Col5;
        public int Col6;
        public int Col7;
        public int Col8;
        public int Col9;
        public int Col10;
        public int Col11;
        public int Col12;
        public int Col13;
        public int Col14;
        public int Col15;
        public int Col16;
        public int Col17;
        public int Col18;
        public int Col19;
        public int Col20;
        public int Col21;
        public int Col22;
        public int Col23;
        public int Col24;
        public int Col25;
        public int Col26;
        public int Col27;
        public int Col28;
        public int Col29;
        public int Col30;
        public int Col31;
        public int Col32;
        public int Col33;
        public int Col34;
        public int Col35;
        public int Col36;
        public int Col37;
        public int Col38;
        public int Col39;
        public int Col40;
        public int Col41;
        public int Col42;
        public int Col43;
        public int Col44;
        public int Col45;
        public int Col46;
        public int Col47;
        public int Col48;
        public int Col49;
        public int Col50;
        public int Col51;
        public int Col52;
        public int Col53;
        public int Col54;
        public int Col55;
        public int Col56;
        /// <summary>
        /// The numbering skips Col57 to Col59; Col60 and Col61 come straight after Col56.
        /// </summary>
        public int Col60;
        public int Col61;
    }
}
