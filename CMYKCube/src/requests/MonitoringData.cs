/*
 * Holds one printer's counters and its toner and drum levels as strings. Values are deserialized
 * from collector.exe output and posted to /monitoring/data after MainForm.Collect stamps partnerId
 * and customerId.
 */
namespace CMYKCube.requests
{
    public class MonitoringData
    {
		/// <summary>
		/// Kept as received from collector.exe; nothing here computes or checks it.
		/// </summary>
		public string hmac;

		public string manufacturer;
		public string partnerId;
		public string customerId;
		public string customerName;
		public string customerBillingDay;
		public string location;
		public string model;

		public string scannedModel;
		public string serialNo;

		public string count1;
		public string count2;
		public string count3;
		public string count3_1;
		public string count4;
		public string tonerC;
		public string tonerY;
		public string tonerM;
		public string tonerK;
		public string tonerK2;
		public string tonerCMax;
		public string tonerYMax;
		public string tonerMMax;
		public string tonerKMax;
		public string tonerK2Max;
		public string tonerRecovery;
		public string drumC;
		public string drumY;
		public string drumM;
		public string drumK;
		public string drumCMax;
		public string drumYMax;
		public string drumMMax;
		public string drumKMax;

		public string collectedDate;
		public string createdTime;
    }
}
