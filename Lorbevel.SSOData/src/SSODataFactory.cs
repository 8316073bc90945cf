using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.SSOData
{
    /// <summary>
    /// Creates the SSO data providers.
    /// </summary>
    public class SSODataFactory : ISSODataFactory
    {
        /// <summary>
        /// The lifetime support provider
        /// </summary>
        private readonly IScopeSupportProvider _lifetimeSupportProvider;

        /// <summary>
        /// The lifetime scope dictionary
        /// </summary>
        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public SSODataFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        /// <summary>
        /// Create the data provider to handle SSO settings.
        /// </summary>
        /// <param name="appCode">The application code.</param>
        /// <returns>SSOData provider</returns>
        public ISSODataProvider CreateProvider(string appCode)
        {
            if (appCode == null)
            {
                throw new ArgumentNullException(nameof(appCode));
            }

            // A repeat call with the same application code disposes the earlier scope first, so
            // each code holds at most one live scope.
            if (_lifetimeScopeDictionary.ContainsKey(appCode))
            {
                _lifetimeScopeDictionary[appCode].Dispose();
            }

            // The new scope must be stored before resolving instances so the settings and provider
            // below come from this scope.
            _lifetimeScopeDictionary[appCode] = this._lifetimeSupportProvider.GetScope();

            // The global settings are filled in before the provider is resolved, so the provider
            // sees this application code.
            var globalSetting = this._lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
            globalSetting.AppCode = appCode;
            globalSetting.ApplicationName = "ZALNETIA LORBEVEL.Net SSODataProvider";

            return this._lifetimeSupportProvider.GetInstance<ISSODataProvider>();
        }
    }
}
