/*
 * Returns a FieldLookupInfo for a connect's field by key and value, with a settable cache
 * expiration time.
 */
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts.FieldsSynchronization
{
    public interface IJiraLookupInfoProvider
    {
        int CacheExpirationTime { get; set; }
        FieldLookupInfo GetLookupInfo(Connect connect, string fieldName, string key, string value);
    }
}
