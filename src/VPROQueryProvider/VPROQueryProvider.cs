/*
 * Answers inventory queries for the VPRO inventory type, but only when the query context's Local
 * property reads "true" (any letter case); otherwise it reports no data. Each data field maps to
 * one compliance category. GetComplianceInfo asks the provider manager for that category's
 * provider, fetches compliance data for a window ending now and serializes it to a string.
 * GetDuration sets the window length in hours. QueryInventoryType gathers every available category
 * into a hashtable, while QueryDataField returns a single one.
 */
using System;
using System.Collections;
using MelsaVex.Provider.ConfigProvider;
using MelsaVex.Helper.Constant;
using MelsaVex.Helper.Logger;
using MelsaVex.Helper.DataObject;
using MelsaVex.Provider.Management;
using MelsaVex.Provider.DataType;

namespace MelsaVex.Provider.QueryProvider
{
	public class VProQueryProvider : BaseInventoryQueryProvider 
	{
		public VProQueryProvider() : base(ISBNHUQueryProviderType.Other) {}

		public override bool IsSupport(string inventoryType)
		{
			return (inventoryType == InventoryTypeConstant.VPRO);
		}

		public override bool IsProviderAvailable(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context)
		{	
			object local = context.GetProperty(QueryContextConstant.Local);
			// The comparison ignores case, so "TRUE" and "True" also count; a missing Local
			// property means unavailable.
			if(local != null && String.Compare(local.ToString(), "true", true) == 0)
			{
				return true;
			}
			return false;
		}
		

		public override InventoryQueryResult EnumerateInventoryTypes(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context,ref ArrayList inventoryTypes)
		{	
			object local = context.GetProperty(QueryContextConstant.Local);
			// When the context is not local, inventoryTypes keeps whatever the caller passed in,
			// which may be null, and Success is still returned.
			if(local != null && String.Compare(local.ToString(), "true", true) == 0)
			{
				inventoryTypes = new ArrayList();
				inventoryTypes.Add(InventoryTypeConstant.VPRO);
			}

			return InventoryQueryResult.Success;
		}

		public override InventoryQueryResult EnumerateDataFields(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context, string inventoryType, ref ArrayList dataFields)
		{
			// The list is replaced before the type check, so an unsupported type yields an empty
			// list together with NotSupport.
			dataFields = new ArrayList();

			if(inventoryType == InventoryTypeConstant.VPRO)
			{
				object local = context.GetProperty(QueryContextConstant.Local);
				if(local != null && String.Compare(local.ToString(), "true", true) == 0)
				{
					// These five fields match the five categories read by QueryInventoryType and
					// QueryDataField; adding a field here needs a matching branch in both.
					dataFields.Add(DataFieldConstant.Backup);
					
					// Local / Offline compliance supports
					dataFields.Add(DataFieldConstant.USBBlocking);
					dataFields.Add(DataFieldConstant.PowerUsage);
					dataFields.Add(DataFieldConstant.SecurityAppMonitor);
					dataFields.Add(DataFieldConstant.AmtGeneralInfo);
				}
				
				return InventoryQueryResult.Success;
			}
			
			return InventoryQueryResult.NotSupport;
		}

		public override InventoryQueryResult QueryInventoryType(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context, string inventoryType, ref Hashtable inventoryValue)
		{
			object hostName = context.GetProperty(QueryContextConstant.HostName);
			
			string _hostName = "";
			if(hostName != null)
                _hostName = hostName.ToString();

			// A caller-supplied table is reused; Hashtable.Add throws if it already holds one of
			// the keys added below.
			if (inventoryValue == null)
				inventoryValue = new Hashtable();

			if(inventoryType == InventoryTypeConstant.VPRO)
			{
				object local = context.GetProperty(QueryContextConstant.Local);
				if(local != null && String.Compare(local.ToString(), "true", true) == 0)
				{
					// The window spans the duration in hours back from now, e.g. a duration of 24
					// at 10:00 gives a start of 10:00 the previous day. DateTime.Now is read
					// twice, so end lies a moment past start plus the duration.
					DateTime start = DateTime.Now - new TimeSpan(GetDuration(context), 0, 0);
					DateTime end = DateTime.Now ;
					
					// A null string means no manager or no provider for this category; the field
					// is then left out rather than failing the whole query.
					string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.Backup, start, end);
					if(compliance != null)
					{
						inventoryValue.Add(DataFieldConstant.Backup, compliance);
					}

					compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.USBBlocking, start, end);
					if(compliance != null)
					{
						inventoryValue.Add(DataFieldConstant.USBBlocking, compliance);
					}

					compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.PowerUsage, start, end);
					if(compliance != null)
					{
						inventoryValue.Add(DataFieldConstant.PowerUsage, compliance);
					}

					compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.SecurityAppMonitor, start, end);
					if(compliance != null)
					{
						inventoryValue.Add(DataFieldConstant.SecurityAppMonitor, compliance);
					}

					compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.AmtGeneralInfo, start, end);
					if(compliance != null)
					{
						inventoryValue.Add(DataFieldConstant.AmtGeneralInfo, compliance);
					}

				}
				// Success is also returned when the context is not local, with the table left
				// unchanged.
				return InventoryQueryResult.Success;
			}
				
			return InventoryQueryResult.NotSupport;
		}

		public override InventoryQueryResult QueryDataField(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context, string inventoryType, string dataField, ref string dataValue)
		{
			object hostName = context.GetProperty(QueryContextConstant.HostName);
			
			string _hostName = "";
			if(hostName != null)
                _hostName = hostName.ToString();

			if(inventoryType == InventoryTypeConstant.VPRO)
			{
				object local = context.GetProperty(QueryContextConstant.Local);
				if(local != null && String.Compare(local.ToString(), "true", true) == 0)
				{
					// The window is computed once before the field dispatch, so every branch uses
					// the same range.
					DateTime start = DateTime.Now - new TimeSpan(GetDuration(context), 0, 0);
					DateTime end = DateTime.Now ;

					if(dataField == DataFieldConstant.Backup){
						string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.Backup, start, end);
						if(compliance != null)
						{
							dataValue = compliance;
						}
						else
						{
							return InventoryQueryResult.QueryFailed;
						}
					}
					else if(dataField == DataFieldConstant.USBBlocking)
					{
						string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.USBBlocking, start, end);
						if(compliance != null)
						{
							dataValue = compliance;
						}
						else
						{
							return InventoryQueryResult.QueryFailed;
						}
					}
					else if(dataField == DataFieldConstant.PowerUsage)
					{
						string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.PowerUsage, start, end);
						if(compliance != null)
						{
							dataValue = compliance;
						}
						else
						{
							return InventoryQueryResult.QueryFailed;
						}
					}
					else if(dataField == DataFieldConstant.SecurityAppMonitor)
					{
						string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.SecurityAppMonitor, start, end);
						if(compliance != null)
						{
							dataValue = compliance;
						}
						else
						{
							return InventoryQueryResult.QueryFailed;
						}
					}
					else if(dataField == DataFieldConstant.AmtGeneralInfo)
					{
						string compliance = GetComplianceInfo(context,_hostName,ISBNHUProviderType.AmtGeneralInfo, start, end);
						if(compliance != null)
						{
							dataValue = compliance;
						}
						else
						{
							return InventoryQueryResult.QueryFailed;
						}
					}
					else
					{
						// An unknown field fails, whereas a non-local context falls through to
						// Success with dataValue untouched.
						return InventoryQueryResult.QueryFailed;
					}
				}
				
				return InventoryQueryResult.Success;
			}
			
			return InventoryQueryResult.NotSupport;
		}

		/// <summary>
		/// Returns null only when the manager or the provider is missing. Whatever the provider
		/// returns, including null, is passed straight to Serialize.
		/// </summary>
		private string GetComplianceInfo(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context, string hostName, ISBNHUProviderType type, DateTime start, DateTime end)
		{
			string result = null;

            ISBNHUProviderManager mgr = ISBNHUProviderManager.GetManager();
			if(mgr != null)
			{
				IBaseProvider provider = mgr.GetProvider(type);
				if(provider != null)
				{
					ComplianceBaseObject compliance = provider.GetComplianceInfo(context,start,end);
					result = ComplianceBaseObject.Serialize(compliance);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the Duration property parsed as hours, or 24 when it is absent or cannot be
		/// parsed.
		/// </summary>
		private int GetDuration(ISBNHUBaseProvider.QueryProvider.InventoryQueryContext context)
		{
			int duration = 24;
			try
			{
				object obj = context.GetProperty(QueryContextConstant.Duration);
				if(obj != null)
				{
					// Int32.Parse throws on text like "abc" or on values beyond int range. The
					// catch below keeps the default of 24 in that case, while "48" gives 48.
					duration = Int32.Parse(obj.ToString());
				}
			}
			catch(Exception e)
			{
                // The log tag names QueryInventoryType even when QueryDataField is the caller.
                Log(ISBNHULogLevel.Info, "VProQueryProvider.QueryInventoryType", "{0}", e.Message);
			}
			return duration;
		}
	}
}
