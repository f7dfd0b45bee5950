/*
 * The copy's registration. No key is kept: the licence server checks a key when the user registers,
 * and until it accepts one the copy is a trial of the free version.
 */
namespace EmailExtractor
{
    public class Registration
    {
        public bool IsTrial = true;
        public ProductVersion ProductVersion = ProductVersion.Free;

        /// <summary> Asks the licence server; the copy stays a trial unless it accepts the key </summary>
        public bool Register(string key)
        {
            if (!LicenceServer.CheckKey(key))
                return false;
            IsTrial = false;
            ProductVersion = ProductVersion.Professional;
            return true;
        }
    }
}
