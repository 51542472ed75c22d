/*
 * Lists the compliance sources, with one module registered per value.
 */
namespace MelsaVex.Provider.ConfigProvider
{
	public enum ISBNHUProviderType
	{
		Backup,
		USBBlocking,
		PowerUsage,
		SecurityAppMonitor,
		AmtGeneralInfo
	}
}
