/*
 * Creates a password recovery service for an application code. It opens a new lifetime scope,
 * stores it under that code, sets the app code and application name on the settings provider, and
 * then resolves the service. A later call with the same code disposes the scope stored earlier
 * before storing the new one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.Security
{
    [ComVisible(false)]
    public class PasswordRecoverySrvFactory : IPasswordRecoverySrvFactory
    {
        private readonly IScopeSupportProvider _lifetimeSupportProvider;
        private Dictionary<string, IDisposable> _lifetimeScopeDictionary = new Dictionary<string, IDisposable>();

        public PasswordRecoverySrvFactory(IScopeSupportProvider lifetimeSupportProvider)
        {
            _lifetimeSupportProvider = lifetimeSupportProvider;
        }

        public IPasswordRecoverySrv Create(string appCode)
        {
            if (appCode == null)
            {
                throw new ArgumentNullException("appCode");
            }
            if (_lifetimeScopeDictionary.ContainsKey(appCode))
            {
                _lifetimeScopeDictionary[appCode].Dispose();
            }

            _lifetimeScopeDictionary[appCode] = _lifetimeSupportProvider.GetScope();
            var globalSettingsProvider = _lifetimeSupportProvider.GetInstance<IGlobalSettingsProvider>();

            // Settings are written before the service is resolved, so they already hold these
            // values when the service is created.
            globalSettingsProvider.AppCode = appCode;

            globalSettingsProvider.ApplicationName = "QAC LORBEVEL.Net PasswordRecoverySrv";
            
            return _lifetimeSupportProvider.GetInstance<IPasswordRecoverySrv>();
        }
    }
    
}
