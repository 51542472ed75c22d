/*
 * Defines what an inventory query provider must do: say whether it handles an inventory type and a
 * context, list types and fields, and return values for a whole type or for one field. Each of
 * these reports an InventoryQueryResult and hands its data back through a ref argument. Log writes
 * one timestamped line to standard error.
 */
using System;
using System.Collections;
using MelsaVex.Helper.Logger;
using MelsaVex.Provider.DataType;
using ISBNHUBaseProvider.QueryProvider;

namespace MelsaVex.Provider.QueryProvider
{
	public enum InventoryQueryResult
	{
		Success,
		NotSupport,
		QueryFailed
	}

	public abstract class BaseInventoryQueryProvider
	{
		protected ISBNHUQueryProviderType queryProviderType;

		protected BaseInventoryQueryProvider(ISBNHUQueryProviderType queryProviderType)
		{
			this.queryProviderType = queryProviderType;
		}

		public abstract bool IsSupport(string inventoryType);

		public abstract bool IsProviderAvailable(InventoryQueryContext context);

		public abstract InventoryQueryResult EnumerateInventoryTypes(InventoryQueryContext context, ref ArrayList inventoryTypes);

		public abstract InventoryQueryResult EnumerateDataFields(InventoryQueryContext context, string inventoryType, ref ArrayList dataFields);

		public abstract InventoryQueryResult QueryInventoryType(InventoryQueryContext context, string inventoryType, ref Hashtable inventoryValue);

		public abstract InventoryQueryResult QueryDataField(InventoryQueryContext context, string inventoryType, string dataField, ref string dataValue);

		protected void Log(ISBNHULogLevel level, string source, string format, params object[] args)
		{
			// The time uses the sortable "s" pattern; format and args go through String.Format, so
			// any brace in format must be a valid placeholder.
			Console.Error.WriteLine("{0} {1} {2} {3}", DateTime.Now.ToString("s"), level, source, String.Format(format, args));
		}
	}
}
