/*
 * Holds one provider's compliance records for a time window and turns them into an XML string with
 * XmlSerializer, so callers get text rather than an object; a null object serializes to null.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using MelsaVex.Provider.ConfigProvider;

namespace MelsaVex.Helper.DataObject
{
	public class ComplianceBaseObject
	{
		public ISBNHUProviderType ProviderType;
		public DateTime Start;
		public DateTime End;
		public string[] Records;

		public static string Serialize(ComplianceBaseObject compliance)
		{
			if(compliance == null)
			{
				return null;
			}
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(ComplianceBaseObject)).Serialize(writer, compliance);
			return writer.ToString();
		}
	}
}
