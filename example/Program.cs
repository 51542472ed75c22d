// Plays the host that loads the plug-in; README gives its use.
using System;
using System.Collections;
using ISBNHUBaseProvider.QueryProvider;
using MelsaVex.Provider.ConfigProvider;
using MelsaVex.Provider.Management;
using MelsaVex.Provider.QueryProvider;

public class Program
{
	public static void Main(string[] args)
	{
		// Every provider type gets its own ComplianceModule in the shared manager, and all of them
		// read the one records file named by args[0]; args[0] and args[1] must both be given.
		foreach(ISBNHUProviderType type in Enum.GetValues(typeof(ISBNHUProviderType)))
		{
			ISBNHUProviderManager.GetManager().RegisterProvider(type, new ComplianceModule(type, args[0]));
		}
		string inventoryType = args[1];
		string dataField = null;
		InventoryQueryContext context = new InventoryQueryContext();
		// Each later argument of the form name=value sets a context property, split at the first
		// '=', so "Duration=48" sets Duration to "48"; a bare argument names the data field to
		// query, and the last one wins.
		for(int i = 2; i < args.Length; i++)
		{
			int equals = args[i].IndexOf('=');
			if(equals < 0)
			{
				dataField = args[i];
			}
			else
			{
				context.SetProperty(args[i].Substring(0, equals), args[i].Substring(equals + 1));
			}
		}

		VProQueryProvider provider = new VProQueryProvider();
		Console.WriteLine("IsSupport: {0}", provider.IsSupport(inventoryType));
		Console.WriteLine("IsProviderAvailable: {0}", provider.IsProviderAvailable(context));
		ArrayList types = new ArrayList();
		provider.EnumerateInventoryTypes(context, ref types);
		Console.WriteLine("InventoryTypes: {0}", String.Join(", ", types.ToArray()));
		ArrayList fields = null;
		// fields goes in as null and is printed afterward, so the provider has to fill it.
		InventoryQueryResult result = provider.EnumerateDataFields(context, inventoryType, ref fields);
		Console.WriteLine("DataFields: {0} {1}", result, String.Join(", ", fields.ToArray()));

		// When a data field is named, only that field is queried before exiting; otherwise the
		// whole type is queried and its values are printed in field order, skipping fields with no
		// entry.
		if(dataField != null)
		{
			string value = null;
			result = provider.QueryDataField(context, inventoryType, dataField, ref value);
			Console.WriteLine("QueryDataField {0}: {1}", dataField, result);
			Console.WriteLine(value);
			return;
		}
		Hashtable values = null;
		result = provider.QueryInventoryType(context, inventoryType, ref values);
		Console.WriteLine("QueryInventoryType: {0}", result);
		foreach(string field in fields)
		{
			if(values.ContainsKey(field))
			{
				Console.WriteLine("{0}:\n{1}", field, values[field]);
			}
		}
	}
}
