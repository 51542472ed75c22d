/*
 * Keeps one process-wide registry that maps each ISBNHUProviderType to an IBaseProvider, which
 * returns compliance records for a time window. Registering a type again replaces the earlier
 * provider, and looking up an unregistered type returns null.
 */
using System;
using System.Collections;
using MelsaVex.Helper.DataObject;
using MelsaVex.Provider.ConfigProvider;
using ISBNHUBaseProvider.QueryProvider;

namespace MelsaVex.Provider.Management
{
	public interface IBaseProvider
	{
		ComplianceBaseObject GetComplianceInfo(InventoryQueryContext context, DateTime start, DateTime end);
	}

	public class ISBNHUProviderManager
	{
		private static ISBNHUProviderManager manager = new ISBNHUProviderManager();

		private Hashtable providers = new Hashtable();

		public static ISBNHUProviderManager GetManager()
		{
			return manager;
		}

		public void RegisterProvider(ISBNHUProviderType type, IBaseProvider provider)
		{
			providers[type] = provider;
		}

		public IBaseProvider GetProvider(ISBNHUProviderType type)
		{
			return (IBaseProvider)providers[type];
		}
	}
}
