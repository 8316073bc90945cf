using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One named parameter (ParamName, ParamValue) of the report request CrViewId.
	/// </summary>
	public class CrViewItem : IEntity, IIdentifiableEntity<int>
	{
		public int Id { get; set; }

		public int CrViewId { get; set; }

		public string ParamName { get; set; }

		public string ParamValue { get; set; }
	}
}
