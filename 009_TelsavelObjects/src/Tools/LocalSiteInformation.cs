/*
 * Plain holder for a site's IP address, port and unit name, all kept as strings.
 */
namespace Telsavel.Objects.Tools
{
    public class LocalSiteInformation
    {
        public string IpAddress { get; set; }
        public string Port { get; set; }
        public string UnitName { get; set; }

        public LocalSiteInformation()
        {

        }
    }

}
