namespace ralbeRio.Service.Entity.UI.Field.Edit
{
	/// <summary>
	/// Serialized names of the members of the edit field combobox requests, for use in DataMember
	/// and ApiMember attributes. Each value is the name of the property it stands for.
	/// </summary>
	/// <remarks>
	/// Declared inside this namespace because here the name Field would otherwise be taken for the
	/// enclosing namespace ralbeRio.Service.Entity.UI.Field.
	/// </remarks>
	public static class Field
	{
		public const string ProjectId = "ProjectId";
		public const string ListManagerId = "ListManagerId";
		public const string Name = "Name";
		public const string CurrentValue = "CurrentValue";
		public const string ShowAll = "ShowAll";
		public const string OperatingSystem = "OperatingSystem";
	}
}
