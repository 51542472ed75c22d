/*
 * Defines the level that BaseInventoryQueryProvider.Log writes.
 */
namespace MelsaVex.Helper.Logger
{
	public enum ISBNHULogLevel
	{
		Info
	}
}
