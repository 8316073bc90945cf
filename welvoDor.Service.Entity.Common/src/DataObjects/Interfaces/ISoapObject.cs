namespace welvoDor.Service.Entity.Common.DataObjects.Interfaces {
	/// <summary>
	/// Marker on the data objects that SOAP requests and responses carry.
	/// </summary>
	public interface ISoapObject {
	}
}
