/*
 * Hands out filter data providers keyed by application code, using a container scope. Each call
 * disposes any scope already open for the same code and opens a new one. It then sets the resolved
 * settings provider's application code and a fixed application name, and only after that resolves
 * and returns the provider. Calls with different codes keep separate scopes side by side.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;

using ZALNETIA.Core.Contracts;

namespace Lorbevel.FilterData
{
    public class FilterDataFactory : IFilterDataFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;
        /// <summary>
        /// Holds one open scope per application code; a repeat call for a code replaces its entry
        /// rather than adding one.
        /// </summary>
        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        public FilterDataFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        /// <summary>
        /// Gets an IFilterDataProvider using the application code passed in and the configuration file knows.
        /// </summary>
        /// <param name="appCode">The application code to configure the IFilterDataProvider</param>
        /// <returns>An filter data provider instance</returns>
        public IFilterDataProvider CreateProvider(string appCode)
        {
            if (appCode == null) throw new ArgumentNullException("appCode");

            
                if (_lifetimeScopeDictionary.ContainsKey(appCode))
                {
                    //Dispose the previous scope
                    _lifetimeScopeDictionary[appCode].Dispose();
                }
                _lifetimeScopeDictionary[appCode] = _lifetimeSupportProvider.GetScope();

                var globalSettingsProvider = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();
                globalSettingsProvider.AppCode = appCode;
                globalSettingsProvider.ApplicationName = "QAC LORBEVEL.Net FilterDataProvider";

                return _lifetimeSupportProvider.GetInstance<IFilterDataProvider>();
            
        }
    }
}
