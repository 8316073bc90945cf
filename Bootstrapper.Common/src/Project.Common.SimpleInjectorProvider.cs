/*
 * Declares the ConfigType enum with two members, Registry and File.
 */
using ZALNETIA.Core.Contracts.Manager.Validation;
using ZALNETIA.Core.Manager.BizLogic.Rules.Common.Post;
using SimpleInjector;

namespace Bootstrapper.Common
{
    public enum ConfigType
    {
        /// <summary>
        /// Zero, so default(ConfigType) is Registry.
        /// </summary>
        Registry = 0,
        File = 1
    }
    
}
