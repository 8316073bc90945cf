/*
 * Marks a class with the entity code it serves. The code is given either as an enum value or as a
 * name, and a name that does not parse is kept as raw text.
 */
using System;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.Common.Attributes {
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class EntityCodeSpecificRequestAttribute : Attribute {
		readonly string _entityCodeName;

		public EntityCodeSpecificRequestAttribute(EntityCode entityCode) {
			EntityCode = entityCode;
			_entityCodeName = string.Empty;
		}

		public EntityCodeSpecificRequestAttribute(string entityCodeName) {
			// A numeric string such as "7" also parses, even if no member has that value.
			if (Enum.TryParse<EntityCode>(entityCodeName, out EntityCode entityCode)) {
				EntityCode = entityCode;
				_entityCodeName = string.Empty;
			}
			else {
				EntityCode = EntityCode.None;
				_entityCodeName = entityCodeName;
			}
		}

		public EntityCode EntityCode { 
			get; 
		}

		public string EntityCodeName { 
			get {
				// An attribute built with None, or with a name that parses to None, returns an
				// empty string here.
				if (EntityCode == EntityCode.None) {
					return _entityCodeName;
				}
				return EntityCode.ToString();
			}
		}
	}
}
