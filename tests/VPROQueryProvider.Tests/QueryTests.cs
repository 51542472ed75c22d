/*
 * Checks VProQueryProvider's value queries against a records file in the temp folder, read by a
 * ComplianceModule registered for every provider type. Record times are set relative to now, so
 * what a query returns depends on the Duration property; without a usable one, only records from
 * the last day appear. xUnit builds a new instance per test, which rewrites the file and the
 * registrations each time.
 */
using System;
using System.Collections;
using System.IO;
using ISBNHUBaseProvider.QueryProvider;
using MelsaVex.Provider.ConfigProvider;
using MelsaVex.Provider.Management;
using MelsaVex.Provider.QueryProvider;
using Xunit;

namespace VPROQueryProvider.Tests
{
	public class QueryTests
	{
		private VProQueryProvider provider = new VProQueryProvider();

		public QueryTests()
		{
			string path = Path.Combine(Path.GetTempPath(), "vpro-records.csv");
			File.WriteAllLines(path, new string[] {
				Record(-2, "Backup", "backup ok"),
				Record(-5, "USBBlocking", "2 blocked"),
				Record(-30, "PowerUsage", "41 W") });
			foreach(ISBNHUProviderType type in Enum.GetValues(typeof(ISBNHUProviderType)))
			{
				ISBNHUProviderManager.GetManager().RegisterProvider(type, new ComplianceModule(type, path));
			}
		}

		/// <summary>
		/// Builds a "time,type,value" line with the time shifted from now by the given hours; for
		/// example, -30 puts it 30 hours back.
		/// </summary>
		private static string Record(int hours, string type, string value)
		{
			return DateTime.Now.AddHours(hours).ToString("s") + "," + type + "," + value;
		}

		private static InventoryQueryContext Context(string duration)
		{
			InventoryQueryContext context = new InventoryQueryContext();
			context.SetProperty("Local", "true");
			context.SetProperty("Duration", duration);
			return context;
		}

		private Hashtable QueryVPro(string duration)
		{
			Hashtable values = null;
			Assert.Equal(InventoryQueryResult.Success, provider.QueryInventoryType(Context(duration), "VPRO", ref values));
			return values;
		}

		[Fact]
		public void QueryInventoryTypeReportsModulesWithinDuration()
		{
			string[] withinDay = new string[] { "Backup", "USBBlocking" };
			Hashtable values = QueryVPro(null);
			// With no Duration, Backup (2 hours back) and USBBlocking (5 hours back) are returned
			// but PowerUsage (30 hours back) is not; SortedList puts the keys in order for the
			// comparison.
			Assert.Equal(withinDay, new SortedList(values).Keys);
			Assert.Contains("<string>backup ok</string>", (string)values["Backup"]);
			// A Duration of "48" reaches the 30-hour record, while "abc" acts like no Duration at
			// all.
			Assert.Contains("<string>41 W</string>", (string)QueryVPro("48")["PowerUsage"]);
			Assert.Equal(withinDay, new SortedList(QueryVPro("abc")).Keys);
			Assert.Equal(InventoryQueryResult.NotSupport, provider.QueryInventoryType(Context(null), "Hardware", ref values));
		}

		[Fact]
		public void QueryDataFieldFailsWithoutRecord()
		{
			string value = null;
			Assert.Equal(InventoryQueryResult.Success, provider.QueryDataField(Context(null), "VPRO", "USBBlocking", ref value));
			Assert.Contains("<string>2 blocked</string>", value);
			// A field with no record in the window, or one that is not a known field, gives
			// QueryFailed instead of Success.
			Assert.Equal(InventoryQueryResult.QueryFailed, provider.QueryDataField(Context(null), "VPRO", "PowerUsage", ref value));
			Assert.Equal(InventoryQueryResult.QueryFailed, provider.QueryDataField(Context(null), "VPRO", "Other", ref value));
		}
	}
}
