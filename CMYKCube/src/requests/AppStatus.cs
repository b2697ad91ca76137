/*
 * Ping body naming partner, customer and app version for /ping.
 */
namespace CMYKCube.requests
{
    public class AppStatus
    {
        public string PartnerId = "";
        public string CustomerId = "";
        public string Version = "";
    }
}
