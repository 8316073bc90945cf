using System;
using System.Collections.Generic;
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Common.Domain.Connector.Constants;
using ZALNETIA.Core.Contracts.Manager;
using evsaRio.Contracts;
using evsaRio.Contracts.FieldConverters;
using evsaRio.Contracts.FieldsSynchronization;
using evsaRio.FieldConverters.Exceptions;

namespace evsaRio.FieldConverters
{
    /// <summary>
    /// Base class for <see cref="AutoCompleteLookup"/> field value converter
    /// </summary>
    public abstract class AutoCompleteLookupFieldConverterBase : FieldConverterBase
    {
        private readonly IValidationManager _validationManager;
        private readonly IConnectLogger _connectLogger;
        private readonly IScopeSupportProvider _scopeSupportProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCompleteLookupFieldConverterBase" /> class.
        /// </summary>
        /// <param name="forType">For type of field value converter.</param>
        /// <param name="validationManager">The validation manager.</param>
        /// <param name="connectLogger">The connect logger.</param>
        /// <param name="scopeSupportProvider">The scope support provider.</param>
        protected AutoCompleteLookupFieldConverterBase(ConvertableFieldType forType,
            IValidationManager validationManager, IConnectLogger connectLogger, IScopeSupportProvider scopeSupportProvider)
            : base(forType)
        {
            _validationManager = validationManager;
            _connectLogger = connectLogger;
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// Converts the Autogrow lookup value from QAC to Jira.
        /// </summary>
        /// <param name="mappingItem">The mapping item.</param>
        /// <param name="connect">The <see cref="Connect"/> object, configured for the current synchronization.</param>
        /// <param name="jiraLookupValues">The jira lookup items.</param>
        /// <param name="sourceString">The source string.</param>
        /// <returns></returns>
        /// <remarks>The <paramref name="connect"/> param is not used in this method</remarks>
        protected string ConvertAutoCompleteLookupValueFromQacToJira(MappingItem mappingItem, Connect connect, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            // Exact, case-sensitive match on the display name; the first match wins.
            var allowedValue = jiraLookupValues.FirstOrDefault(v => v.Value == sourceString);

            if (allowedValue != null)
            {

                return allowedValue.Key;
            }

            // A missing match is logged to the connection log and returns an empty string instead
            // of throwing.
            _connectLogger.Warn("No Jira lookup value was found for the QAComplete lookup value '{0}'.", sourceString);
            return string.Empty;
        }

        /// <summary>
        /// Converts the auto complete lookup value from jira to qac.
        /// </summary>
        /// <param name="mappingItem">The mapping item.</param>
        /// <param name="jiraLookupValues">The jira lookup items.</param>
        /// <param name="sourceString">The source string.</param>
        /// <returns></returns>
        /// <exception cref="LookupConversionArgumentException"></exception>
        protected string ConvertAutoCompleteLookupValueFromJiraToQac(MappingItem mappingItem, IEnumerable<JiraLookupItem> jiraLookupValues, string sourceString)
        {
            // Matches on the Jira key exactly; the display name is what QAC stores.
            var lookupItem = jiraLookupValues.FirstOrDefault(v => v.Key == sourceString);
            if (lookupItem != null)
            {
                var lorbevelRequestContext = _scopeSupportProvider.GetInstance<ILorbevelRequestContext>();
                // if this item is unknown to QAC create it
                if (!_validationManager.GetFieldValues(lorbevelRequestContext.ProjId, lorbevelRequestContext.EntityCode, mappingItem.InternalFieldName).Contains(lookupItem.Value))
                {
                    _validationManager.AddFieldValue(lorbevelRequestContext.ProjId, lorbevelRequestContext.EntityCode, mappingItem.InternalFieldName, lookupItem.Value);
                }
                return lookupItem.Value;
            }

            // An unknown key throws so callers can skip or fail the value.
            throw new LookupConversionArgumentException(string.Format("No Jira lookup value was found for the '{0}' item in the Jira lookup field '{1}'.", sourceString, mappingItem.ExternalFieldName));
        }
    }
}
