/*
 * Reads Swagger `Info` metadata from assembly-level attributes on the assembly that holds the
 * concrete provider subclass. Title and description come from standard attributes, the version
 * from the assembly name, and terms of service, contact and license from this project's custom
 * attributes.
 */
using System.Reflection;
using Swagger2.Common.DTO;
using Swagger2.Export.AssemblyInfoProvider.Attributes;
using Swagger2.Export.Contracts;

namespace Swagger2.Export.AssemblyInfoProvider
{
    public abstract class AssemblyInfoProviderBase : IInfoProvider
    {
        public Info GetInfo()
        {
            // `GetType()` returns the runtime subclass, so the attributes are read from the
            // assembly that declares that subclass, not from this base class's assembly. Any
            // attribute that is absent leaves its `Info` field null.
            var ass = GetType().Assembly;

            var info = new Info
            {
                Title = ass.GetCustomAttribute<AssemblyTitleAttribute>()?.Title,
                Version = ass.GetName().Version?.ToString(),
                Description = ass.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description,
                TermsOfService = ass.GetCustomAttribute<AssemblyTermsOfServiceAttribute>()?.TermsOfService,
                Contact = ass.GetCustomAttribute<AssemblyContactAttribute>()?.Contact,
                License = ass.GetCustomAttribute<AssemblyLicenseAttribute>()?.License
            };

            return info;
        }
    }
}
