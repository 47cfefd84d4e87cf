// Stand-in for the licence server, which cannot be reached here: it always refuses.
namespace LicenceServer
{
    public static class Hi_LicenceClient
    {
        /// <summary>Asks the server for a licence of the product on the machine; the stand-in refuses every request.</summary>
        public static bool Check(string product, string machine)
        {
            return false;
        }
    }
}
