/*
 * Reads a string setting from the registry, trying the application's own key first and then a
 * shared fallback application key.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application
{
	public class RegistryManager
	{
		// Methods
		public RegistryManager()
		{
		}

		/// <summary>
		/// Lookup order is Key under NameApp, then AlternativeKey under NameApp, then Key under
		/// AlterApp, then AlternativeKey under AlterApp; the first non-null result wins, and null
		/// comes back if all four miss.
		/// </summary>
		public static string getInformationFromRegistry(string NameApp, string Key, string AlternativeKey = null)
		{
			string value = Conversions.ToString(Registry.GetValue((MessageStrings.RegAppPath + NameApp), Key, (object)null));
			// Strings.Len gives 0 for a null or empty AlternativeKey, so those lookups are
			// skipped.
			if (value == null & Strings.Len(AlternativeKey) > 0)
			{
				value = Conversions.ToString(Registry.GetValue((MessageStrings.RegAppPath + NameApp), AlternativeKey, (object)null));
			}
			if (value == null)
			{
				value = Conversions.ToString(Registry.GetValue((MessageStrings.RegAppPath + MessageStrings.AlterApp), Key, (object)null));
			}
			if (value == null & Strings.Len(AlternativeKey) > 0)
			{
				value = Conversions.ToString(Registry.GetValue((MessageStrings.RegAppPath + MessageStrings.AlterApp), AlternativeKey, (object)null));
			}
			return value;
		}

	}
}
