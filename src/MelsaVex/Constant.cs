/*
 * Holds the shared string names: the inventory type, one data field per provider type spelled the
 * same as the enum value, and the context property keys.
 */
namespace MelsaVex.Helper.Constant
{
	public class InventoryTypeConstant
	{
		public const string VPRO = "VPRO";
	}

	public class DataFieldConstant
	{
		public const string Backup = "Backup";
		public const string USBBlocking = "USBBlocking";
		public const string PowerUsage = "PowerUsage";
		public const string SecurityAppMonitor = "SecurityAppMonitor";
		public const string AmtGeneralInfo = "AmtGeneralInfo";
	}

	public class QueryContextConstant
	{
		public const string Local = "Local";
		public const string HostName = "HostName";
		public const string Duration = "Duration";
	}
}
