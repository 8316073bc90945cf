/*
 * Converts user references between QAC persons and Jira user emails, applying a per-integration
 * email mapping in each direction. Toward Jira, the source may be a person id, a numeric string,
 * an email, or a person name for custom fields; each is resolved to an email and swapped for the
 * mapped external one. Toward QAC, the email is swapped for the mapped internal one and looked up
 * as a person. The result is an id for native fields or a name for custom fields. The mapping
 * scope comes from the MappingItem's mapping and its Connect, not from the Connect argument.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts.FieldConverters;
using System;
using System.Linq;

namespace evsaRio.FieldConverters
{
    public class UserInfoWithUserMappingFieldConverter : FieldConverterBase, IUserInfoFieldConverter
    {
        private readonly IPersonManager _personManager;
        private readonly IUserMappingManager _userMappingManager;
        private readonly IMappingManager _mappingManager;
        private readonly IConnectManager _connectManager;
        private readonly ILogger _logger;

        public UserInfoWithUserMappingFieldConverter(IPersonManager personManager, IUserMappingManager userMappingManager, IMappingManager mappingManager, IConnectManager connectManager, ILogManager logManager)
            : base(ZALNETIA.Common.Domain.Connector.Constants.ConvertableFieldType.UserInfo)
        {
            _personManager = personManager;
            _userMappingManager = userMappingManager;
            _mappingManager = mappingManager;
            _connectManager = connectManager;
            _logger = logManager.GetLogger("UserInfo Field Converter");
        }


        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace($"Empty value for field '{mappingItem.InternalFieldName}'");
                return string.Empty;
            }

            // -1 means "no id yet". It stays -1 unless the source is an int or a string that
            // parses as one.
            var qacFieldPersonId = -1;
            if (source is int)
            {
                qacFieldPersonId = (int)source;
            }

            var sourceStr = source as string;
            // For custom source fields, the value is taken as a person name and must match
            // exactly. A miss throws instead of trying the value as an email.
            if (isSourceCustomField)
            {
                var customQacPerson = _personManager.GetCollection(p => p.PersonName == sourceStr).FirstOrDefault();
                if (customQacPerson != null)
                {
                    return GetExternalEmail(customQacPerson.Email, mappingItem);
                }

                throw new ArgumentException($"Could not find user by '{sourceStr}'.");
            }
            // TryParse both tests the string and stores the id for the lookup below, so "42"
            // becomes id 42. Any non-numeric string must be an email.
            if (sourceStr != null && !int.TryParse(sourceStr, out qacFieldPersonId))
            {
                if (sourceStr.IsEmail())
                {
                    return GetExternalEmail(sourceStr, mappingItem);
                }

                throw new ArgumentException($"Could not convert the string '{sourceStr}' to 'Jira UserInfo' because this string is not in Email format.");
            }

            if (qacFieldPersonId > -1)
            {
                var qacPerson = _personManager.Get(qacFieldPersonId);
                if (qacPerson != null)
                {
                    return GetExternalEmail(qacPerson.Email, mappingItem);
                }

                // Id 0 with no matching person means "no user" and gives an empty string; any
                // other unknown id throws.
                if (qacFieldPersonId == 0)
                {
                    return string.Empty;
                }

                throw new Exception($"Could not find QAC Person by id = {qacFieldPersonId}");
            }

            // Reached for a non-null source that is neither int nor string, or for a string that
            // parsed to a negative id such as "-5".
            throw new ArgumentException($"Converting from the type '{source.GetType().Name}' to 'Jira UserInfo' is not supported.");
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, ZALNETIA.Common.Domain.Connector.MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            if (source == null)
            {
                _logger.Trace($"Empty value for field '{mappingItem.ExternalFieldName}'");
                // Native QAC user fields use 0 for no person; custom fields use an empty string.
                if (isDestinationCustomField)
                {
                    return string.Empty;
                }
                return 0;
            }

            var sourceStr = source as string;
            if (sourceStr != null)
            {
                // The email is translated through the mapping before the person lookup, so a Jira
                // address is matched against QAC person emails only after translation.
                var internalEmail = GetInternalEmail(sourceStr, mappingItem);
                var person = _personManager.GetByEmail(internalEmail);
                if (person != null)
                {
                    if (isDestinationCustomField)
                    {
                        return person.PersonName;
                    }
                    return person.Id;
                }
                // An unknown email doesn't stop the sync. It logs a warning and returns the same
                // empty value as a null source.
                _logger.Warn($"Could not find QAC Person by Email '{sourceStr}'");
                
                if (isDestinationCustomField)
                {
                    return string.Empty;
                }
                return 0;

            }
            _logger.Warn($"Converting from the type '{source.GetType().Name}' to 'QAC Person' is not supported.");

            if (isDestinationCustomField)
            {
                return string.Empty;
            }
            return 0;


        }



        private string GetInternalEmail(string externalEmail, MappingItem mappingItem)
        {
            var extInstanceGuid = GetIntegrationGuid(mappingItem);
            var extEmail = externalEmail;
            var localUserMapping = _userMappingManager.GetCollection(um => um.InstanceId == extInstanceGuid && um.ExternalUserEmail == extEmail).FirstOrDefault();
            if (localUserMapping == null)
            {
                _logger.Warn($"No internal email found for external email {extEmail}, using it as internal.");
                return extEmail;
            }
            return localUserMapping.InternalUserEmail;
        }

        /// <summary>
        /// Works the same way as GetInternalEmail but in the other direction, and logs at trace
        /// level instead of warning. With no mapping, the email passes through unchanged.
        /// </summary>
        private string GetExternalEmail(string internalEmail, MappingItem mappingItem)
        {
            var integrationGuid = GetIntegrationGuid(mappingItem);
            var intEmail = internalEmail;
            var externalUserMapping = _userMappingManager.GetCollection(um => um.InstanceId == integrationGuid && um.InternalUserEmail == intEmail).FirstOrDefault();
            if (externalUserMapping == null)
            {
                _logger.Trace($"No external email found for internal email {intEmail}, using it as external.");
                return intEmail;
            }
            _logger.Trace($"Internal email {intEmail} was replaced with external {externalUserMapping.ExternalUserEmail}.");
            return externalUserMapping.ExternalUserEmail;
        }

        /// <summary>
        /// Resolves the integration id in two lookups: the mapping by MappingId, then its Connect
        /// by ConnectId. It throws ArgumentException if either is missing. Every email translation
        /// calls it, so each converted value pays for both lookups.
        /// </summary>
        private Guid GetIntegrationGuid(MappingItem mappingItem)
        {
            var mapping = _mappingManager.Get(mappingItem.MappingId);
            if (mapping == null)
            {
                throw new ArgumentException($"Mapping with Id {mappingItem.MappingId} is not found");
            }

            var connect = _connectManager.Get(mapping.ConnectId);
            if (connect == null)
            {
                throw new ArgumentException($"Connect with Id {mapping.ConnectId} is not found");
            }

            return connect.IntegrationId;
        }
    }
}
