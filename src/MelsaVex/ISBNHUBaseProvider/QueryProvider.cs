/*
 * Stores named query options in a Hashtable; an unset name reads back as null, and setting a name
 * again overwrites it.
 */
using System.Collections;

namespace ISBNHUBaseProvider.QueryProvider
{
	public class InventoryQueryContext
	{
		private Hashtable properties = new Hashtable();

		public object GetProperty(string name)
		{
			return properties[name];
		}

		public void SetProperty(string name, object value)
		{
			properties[name] = value;
		}
	}
}
