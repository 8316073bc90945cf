namespace ZALNETIA.Common.Contracts
{
	/// <summary>
	/// Marker for domain entities handled by managers, validators and repositories.
	/// </summary>
	public interface IEntity
	{
	}
}
