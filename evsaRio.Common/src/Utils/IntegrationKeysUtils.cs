/*
 * Edits a JSON-serialized IntegrationKeys list, which maps an integration id to a key string. Each
 * edit deserializes the input, changes at most one entry, sorts the list by IntegrationId and
 * serializes it again.
 */
using System;
using System.Linq;
using ZALNETIA.Common.Domain.Integrations;
using ServiceStack.Text;

namespace evsaRio.Common.Utils
{
    public static class IntegrationKeysUtils
    {
        public static string AddOrUpdateIntegrationKeys(string integrationKeysStr, Guid externalInstanceId, string jiraKey)
        {
            // A null input is treated like an empty string before deserializing.
            if (integrationKeysStr == null)
            {
                integrationKeysStr = string.Empty;
            }

            var deserializedIntegrationKeys = DeserializeIntegrationKeys(integrationKeysStr);

            // A null deserialization result is replaced with a new, empty IntegrationKeys so that
            // the lookup below has an object to work on.
            if (deserializedIntegrationKeys == null)
            {
                deserializedIntegrationKeys = new IntegrationKeys();
            }

            // Only the first entry with a matching id is updated in place. If there is no match, a
            // new entry is added.
            var nextKey =
               deserializedIntegrationKeys?.Data.FirstOrDefault(
                   k => k.IntegrationId == externalInstanceId);

            if (nextKey != null)
            {
                nextKey.Key = jiraKey;
            }
            else
            {
                deserializedIntegrationKeys.Data.Add(new IntegrationKey
                {
                    IntegrationId = externalInstanceId,
                    Key = jiraKey
                });
            }

            // Sorting by IntegrationId makes the output independent of insertion order. For
            // example, entries for ids B then A are serialized as A, B.
            deserializedIntegrationKeys.Data =
                deserializedIntegrationKeys.Data.OrderBy(k => k.IntegrationId).ToList();

            return SerializeIntegrationKeys(deserializedIntegrationKeys);
        }

        public static string DeleteIntegrationKeys(string integrationKeysStr, Guid externalInstanceId)
        {
            if (integrationKeysStr == null)
            {
                integrationKeysStr = string.Empty;
            }

            var deserializedIntegrationKeys = DeserializeIntegrationKeys(integrationKeysStr);

            if (deserializedIntegrationKeys == null)
            {
                deserializedIntegrationKeys = new IntegrationKeys();
            }

            var keyToDelete =
               deserializedIntegrationKeys?.Data.FirstOrDefault(
                   k => k.IntegrationId == externalInstanceId);

            // When the id is absent, the list is unchanged but is still re-sorted and
            // re-serialized. If the id appears more than once, only its first entry is removed.
            if (keyToDelete != null)
            {
                deserializedIntegrationKeys.Data.Remove(keyToDelete);
            }
            
            deserializedIntegrationKeys.Data =
                deserializedIntegrationKeys.Data.OrderBy(k => k.IntegrationId).ToList();

            return SerializeIntegrationKeys(deserializedIntegrationKeys);
        }

        public static string SerializeIntegrationKeys(IntegrationKeys integrationKeys)
        {
            return JsonSerializer.SerializeToString(integrationKeys);
        }

        public static IntegrationKeys DeserializeIntegrationKeys(string serializedIntegrationKeys)
        {
            return JsonSerializer.DeserializeFromString<IntegrationKeys>(serializedIntegrationKeys);
        }
    }
}
