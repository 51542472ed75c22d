// Stand-in for the compliance modules (backup software, USB blocker, power meter,
// security application monitor, Intel AMT firmware) that these machines lack.
// It reads a records file, one "time,type,value" line a record (time in ISO 8601).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using ISBNHUBaseProvider.QueryProvider;
using MelsaVex.Helper.DataObject;
using MelsaVex.Provider.ConfigProvider;
using MelsaVex.Provider.Management;

public class ComplianceModule : IBaseProvider
{
	private ISBNHUProviderType type;
	private string path;

	public ComplianceModule(ISBNHUProviderType type, string path)
	{
		this.type = type;
		this.path = path;
	}

	public ComplianceBaseObject GetComplianceInfo(InventoryQueryContext context, DateTime start, DateTime end)
	{
		ArrayList records = new ArrayList();
		foreach(string line in File.ReadAllLines(path))
		{
			string[] parts = line.Split(new char[] { ',' }, 3);
			if(parts.Length < 3 || String.Compare(parts[1], type.ToString()) != 0)
			{
				continue;
			}
			DateTime time = DateTime.Parse(parts[0], CultureInfo.InvariantCulture);
			if(time >= start && time <= end)
			{
				records.Add(parts[2]);
			}
		}
		if(records.Count == 0)
		{
			return null;
		}
		ComplianceBaseObject compliance = new ComplianceBaseObject();
		compliance.ProviderType = type;
		compliance.Start = start;
		compliance.End = end;
		compliance.Records = (string[])records.ToArray(typeof(string));
		return compliance;
	}
}
