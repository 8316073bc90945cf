/*
 * Class attribute that tags a request type with an entity code, given either as an EntityCode
 * value or as its name. If the name does not parse, the raw text is kept so EntityCodeName can
 * still report it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Common.Attributes
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntityCodeSpecificRequestAttribute : Attribute
    {
        private readonly string _entityCodeName;

        public EntityCodeSpecificRequestAttribute(EntityCode entityCode)
        {
            EntityCode = entityCode;
            _entityCodeName = string.Empty;
        }

        public EntityCodeSpecificRequestAttribute(string entityCodeName)
        {
            // Enum.TryParse here is case-sensitive and also accepts numeric strings. If parsing
            // fails, the code falls back to Unknown and keeps the given text.
            if (Enum.TryParse(entityCodeName, out EntityCode code))
            {
                EntityCode = code;
                _entityCodeName = string.Empty;
            }
            else
            {
                EntityCode = EntityCode.Unknown;
                _entityCodeName = entityCodeName;
            }
        }

        public EntityCode EntityCode { get; }

        /// <summary>
        /// Example: "Foo" fails to parse, so EntityCode is Unknown and EntityCodeName returns
        /// "Foo"; a parsed name returns the enum's own spelling.
        /// </summary>
        public string EntityCodeName => EntityCode != EntityCode.Unknown ? EntityCode.ToString() : _entityCodeName;
    }
}
