/*
 * Plain mutable record holding a selection flag, name, number and flag.
 */
namespace RevitModel
{
    public class Hi_StuOpEm
    {
        public bool bIsSel = false;

        public string Name = "";

        public double dEve = 0;

        /// <summary>
        /// No initializer, so it defaults to false.
        /// </summary>
        public bool bIsSpace;
        public Hi_StuOpEm()
        {
        }
    }
}
