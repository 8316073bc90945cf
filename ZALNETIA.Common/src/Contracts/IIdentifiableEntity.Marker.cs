namespace ZALNETIA.Common.Contracts
{
	/// <summary>
	/// Marker for entities that carry an Id, whatever its type; the typed Id is given by
	/// IIdentifiableEntity&lt;TId&gt;.
	/// </summary>
	public interface IIdentifiableEntity
	{
	}
}
