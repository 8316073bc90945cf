/*
 * Returns a fixed catalogue of field-type names to an authenticated caller. Get builds twelve
 * entries from ConvertableFieldType members, then reads the injected global settings provider to
 * append exactly one more: Numeric when IsEnterprise is true, Decimal otherwise. Every response
 * therefore holds thirteen names, in the order built here, wrapped in a collection response.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.FieldTypes;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// ServiceStack's Authenticate attribute rejects requests without an authenticated session
    /// before Get runs.
    /// </summary>
    [Authenticate]
    public class FieldTypesService : SecureRequestServiceBase
    {

        /// <summary>
        /// The setting is read inside each request rather than at construction, so every response
        /// reflects the current IsEnterprise value.
        /// </summary>
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public FieldTypesService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IGlobalSettingsProvider globalSettingsProvider) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _globalSettingsProvider = globalSettingsProvider;
        }


        /// <summary>
        /// The request object r is not read, so no filtering or paging applies and every caller
        /// gets the same list for a given setting.
        /// </summary>
        public CollectionResponseBase<FieldTypesResponse> Get(FieldTypesGetRequest request) => ExecuteRequest(request, (FieldTypesGetRequest r) =>
        {
            var fieldTypeResponses = new List<FieldTypesResponse>
            {
                new FieldTypesResponse
                {
                   // Enum ToString yields the member identifier, so clients receive spellings like
                   // "DateTime" or "YesNo" rather than display labels.
                   Name = ConvertableFieldType.Text.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.DateTime.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Date.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Hyperlink.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Int.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Long.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Double.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Time.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.YesNo.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.List.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.Label.ToString(),
                },
                new FieldTypesResponse
                {
                   Name = ConvertableFieldType.CheckboxList.ToString(),
                },
            };
            // Numeric and Decimal are mutually exclusive and always come last, as the thirteenth
            // entry.
            if (_globalSettingsProvider.IsEnterprise)
                fieldTypeResponses.Add(new FieldTypesResponse
                {
                    Name = ConvertableFieldType.Numeric.ToString(),
                });
            else
                fieldTypeResponses.Add(new FieldTypesResponse
                {
                    Name = ConvertableFieldType.Decimal.ToString(),
                });
            // Results is an array snapshot of the list, so the list is not shared with the
            // response.
            return new CollectionResponseBase<FieldTypesResponse>
            {
                Results = fieldTypeResponses.ToArray(),
            };
        });
    }
}
