namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Data structure used to simplify jqgrid get business-logic
	/// </summary>
    public class ListAlert : Alert
	{
	}
}
