/*
 * Declares the COM-visible contract for obtaining a configuration manager instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Configuration
{
    [ComVisible(true)]
    [Guid("08EC1BF6-4DB6-4988-9F55-64DBA17E8665")]
    public interface IConfigurationManagerFactory
    {
        IConfigurationManager CreateConfigurationManager();
    }
}
