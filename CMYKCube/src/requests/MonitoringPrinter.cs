/*
 * A printer from scanner.exe or manual entry, posted with customerId to /monitoring/printers.
 */
namespace CMYKCube.requests
{
    public class MonitoringPrinter
    {
        public string customerId;
        public string serialNo;
        public string scannedModel;
        public string ip;
        public string state;
    }
}
