namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One value a field accepts: Key identifies it and Value is the text shown for it.
	/// </summary>
	public class AllowedValue
	{
		public string Key { get; set; }

		public string Value { get; set; }
	}
}
