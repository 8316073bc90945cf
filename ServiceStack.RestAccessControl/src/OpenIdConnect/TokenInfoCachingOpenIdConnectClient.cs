/*
 * Wraps TryGetTokenInfo with a per-instance cache keyed by the exact access token string. A lookup
 * under the lock returns a still-fresh answer or removes a stale one. On a miss the lock is
 * released and the base class makes the request. A successful answer is stored with an expiry from
 * expires_in, shortened to the id token's exp when that comes first. Failed answers are never
 * cached.
 */
using System;
using System.Collections.Generic;
using ServiceStack.RestAccessControl.OpenIdConnect.JsonObjects;

namespace ServiceStack.RestAccessControl.OpenIdConnect
{
    /// <summary>
    /// OpenID Connect client that keeps each token info answer until the access token or its id
    /// token runs out, so repeated checks of one access token make one request.
    /// </summary>
    public class TokenInfoCachingOpenIdConnectClient : OpenIdConnectClient
    {
        /// <summary>
        /// Maps each access token to its cache expiry and answer; every read and write holds _lock.
        /// </summary>
        private readonly Dictionary<String, KeyValuePair<DateTime, TokenInfoAnswer>> _cache =
            new Dictionary<String, KeyValuePair<DateTime, TokenInfoAnswer>>(StringComparer.Ordinal);
        private readonly Object _lock = new Object();

        public TokenInfoCachingOpenIdConnectClient(String clientId,
                                                   String clientSecret,
                                                   Uri callbackUri,
                                                   Uri tokenEndpoint,
                                                   Uri tokenInfoEndpoint,
                                                   Uri userInfoEndpoint,
                                                   String issuerIdentifier)
            : base(clientId, clientSecret, callbackUri, tokenEndpoint, tokenInfoEndpoint, userInfoEndpoint, issuerIdentifier)
        {
        }

        public override Boolean TryGetTokenInfo(String accessToken, out TokenInfoAnswer tokenInfo, out ErrorAnswer error)
        {
            // Taken once before the request and used both for the freshness check and as the base
            // for expires_in, so an entry expires slightly early rather than late.
            var now = DateTime.UtcNow;
            lock (_lock)
            {
                KeyValuePair<DateTime, TokenInfoAnswer> cached;
                // A null token skips the cache and reaches the base method, which throws
                // ArgumentException.
                if (accessToken != null && _cache.TryGetValue(accessToken, out cached))
                {
                    if (cached.Key > now)
                    {
                        tokenInfo = cached.Value;
                        error = null;
                        return true;
                    }
                    _cache.Remove(accessToken);
                }
            }

            // The lock is not held during the request, so two callers that miss at the same time
            // both ask the endpoint; the later store overwrites the earlier one.
            if (!base.TryGetTokenInfo(accessToken, out tokenInfo, out error))
            {
                return false;
            }

            // Example: expires_in 3600 with an id token expiring in 600 seconds caches for 600
            // seconds. With no expires_in and an exp of 0, the entry gets DateTime.MaxValue and is
            // never swept as stale.
            var expiresOn = tokenInfo.expires_in > 0 ? now.AddSeconds(tokenInfo.expires_in) : DateTime.MaxValue;
            if (tokenInfo.id_token_object != null && tokenInfo.id_token_object.exp != 0 && tokenInfo.id_token_object.ExpiresOn < expiresOn)
            {
                expiresOn = tokenInfo.id_token_object.ExpiresOn;
            }

            lock (_lock)
            {
                // Answers that are already out of date are dropped whenever a new one is stored.
                var stale = new List<String>();
                foreach (var entry in _cache)
                {
                    // An entry is stale once its expiry is at or before now, the same bound the
                    // lookup above uses.
                    if (entry.Value.Key <= now)
                    {
                        stale.Add(entry.Key);
                    }
                }
                foreach (var key in stale)
                {
                    _cache.Remove(key);
                }
                _cache[accessToken] = new KeyValuePair<DateTime, TokenInfoAnswer>(expiresOn, tokenInfo);
            }

            return true;
        }
    }
}
