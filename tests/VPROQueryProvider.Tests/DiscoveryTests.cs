/*
 * Checks the discovery side of VProQueryProvider: which inventory type it accepts, and how the
 * Local context property decides availability and what the lists contain. No records file or
 * module registration is needed here.
 */
using System.Collections;
using ISBNHUBaseProvider.QueryProvider;
using MelsaVex.Provider.QueryProvider;
using Xunit;

namespace VPROQueryProvider.Tests
{
	public class DiscoveryTests
	{
		/// <summary>
		/// Local is stored as the string "true" or "false", not as a bool.
		/// </summary>
		private static InventoryQueryContext Context(string local)
		{
			InventoryQueryContext context = new InventoryQueryContext();
			context.SetProperty("Local", local);
			return context;
		}

		[Fact]
		public void DiscoveryAnswersOnlyForLocalVPro()
		{
			VProQueryProvider provider = new VProQueryProvider();
			Assert.True(provider.IsSupport("VPRO"));
			Assert.False(provider.IsSupport("Hardware"));

			InventoryQueryContext local = Context("true");
			Assert.True(provider.IsProviderAvailable(local));
			ArrayList types = null;
			Assert.Equal(InventoryQueryResult.Success, provider.EnumerateInventoryTypes(local, ref types));
			Assert.Equal(new object[] { "VPRO" }, types.ToArray());
			ArrayList fields = null;
			Assert.Equal(InventoryQueryResult.Success, provider.EnumerateDataFields(local, "VPRO", ref fields));
			Assert.Equal(new object[] { "Backup", "USBBlocking", "PowerUsage", "SecurityAppMonitor", "AmtGeneralInfo" }, fields.ToArray());
			Assert.Equal(InventoryQueryResult.NotSupport, provider.EnumerateDataFields(local, "Hardware", ref fields));

			// With Local set to "false" the provider reports itself unavailable, yet
			// EnumerateDataFields still returns Success, only with an empty list.
			InventoryQueryContext remote = Context("false");
			Assert.False(provider.IsProviderAvailable(remote));
			Assert.Equal(InventoryQueryResult.Success, provider.EnumerateDataFields(remote, "VPRO", ref fields));
			Assert.Empty(fields);
		}
	}
}
