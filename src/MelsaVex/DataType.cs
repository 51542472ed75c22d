/*
 * Defines the category passed to BaseInventoryQueryProvider's constructor.
 */
namespace MelsaVex.Provider.DataType
{
	public enum ISBNHUQueryProviderType
	{
		Other
	}
}
