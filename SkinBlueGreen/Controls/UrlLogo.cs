/*
 * Holds a name, a URL and a logo as raw bytes, all set once by the constructor.
 */
namespace SkinBlueGreen.Controls
{
    public class UrlLogo
    {
        public string Name;
        public string Url;
        public byte[] Logo;

        public UrlLogo(string name, string url, byte[] logo)
        {
            Name = name;
            Url = url;
            Logo = logo;
        }
    }
}
