/*
 * Marks a request DTO class with the entity code it belongs to, given as an enum value, its
 * number, or a name. A name that parses is stored as the enum member. Any other name is kept as
 * raw text, with EntityCode left at None, and EntityCodeName returns whichever of the two is set.
 */
using System;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Common.Attributes
{
    /// <summary>
    /// Designates the entity a Request DTO is specific to
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntityCodeSpecificRequestAttribute : Attribute
    {
        private readonly string _entityCodeName;

        public EntityCodeSpecificRequestAttribute(EntityCode entityCode)
        {
            EntityCode = entityCode;
            _entityCodeName = string.Empty;
        }

        /// <summary>
        /// For requests that give the code as its number, e.g. (int)EntityCode.Test.
        /// </summary>
        public EntityCodeSpecificRequestAttribute(int entityCode)
            : this((EntityCode)entityCode)
        {
        }

        public EntityCodeSpecificRequestAttribute(string entityCodeName)
        {
            // The parse is case-sensitive, so "test" fails where "Test" succeeds.
            if (Enum.TryParse(entityCodeName, out EntityCode entityCode))
            {
                EntityCode = entityCode;
                _entityCodeName = string.Empty;
            } else
            {
                EntityCode = EntityCode.None;
                _entityCodeName = entityCodeName;
            }
        }

        public EntityCode EntityCode { get; }
        public string EntityCodeName

        {
            get
            {
                // An unparsed name such as "Foo" gives EntityCode None, so "Foo" is returned from
                // the stored text.
                if (EntityCode != EntityCode.None)
                    return EntityCode.ToString();
                return _entityCodeName;
            }
        }
    }
}
