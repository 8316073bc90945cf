/*
 * Contract for objects carrying custom field values alongside their field names.
 */
using welvoDor.Service.Entity.Common.DTO.Types;

namespace welvoDor.Service.Entity.Common.DataObjects.Interfaces {
	public interface IHasCustom {
		ArrayOfString CustomFields { get; set; }
		ArrayOfString CustomFieldNames { get; set; }
	}
}
