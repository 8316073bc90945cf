/*
 * Converts between a bare secret string and the JSON form of IntegrationSettings using
 * ServiceStack.Text, setting or reading only its Secret property.
 */
using ZALNETIA.Common.Domain.Integrations;
using ServiceStack.Text;

namespace ZALNETIA.Common.Extensions
{
	public static class IntegrationSettingsExtensions
	{
		public static string ConvertSettingsToSecret(string settingsStr)
		{
			return JsonSerializer.DeserializeFromString<IntegrationSettings>(settingsStr).Secret;
		}

		public static string ConvertSecretToSettings(string secretStr)
		{
			return JsonSerializer.SerializeToString(new IntegrationSettings { Secret = secretStr });
		}
	}
}
