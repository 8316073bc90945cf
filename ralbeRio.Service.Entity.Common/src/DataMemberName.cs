namespace ralbeRio.Service.Entity.Common
{
    /// <summary>
    /// Serialized names of the members that many request DTOs share, for use in DataMember and
    /// ApiMember attributes. Each value is the name of the property it stands for, so the wire
    /// format is the same as where the name is written out.
    /// </summary>
    public static class DataMemberName
    {
        public const string Id = "Id";
        public const string ProjectId = "ProjectId";
        public const string IsSequentialRequest = "IsSequentialRequest";
        public const string ShowInactive = "ShowInactive";
        public const string Filter = "Filter";
        public const string Offset = "Offset";
        public const string Limit = "Limit";
        public const string Items = "Items";
        public const string Folder = "Folder";
        public const string Title = "Title";
        public const string Type = "Type";
        public const string LinkId = "LinkId";
        public const string LinkIds = "LinkIds";
        public const string LinkAs = "LinkAs";
        public const string LinkType = "LinkType";
        public const string LinkedEntityCode = "LinkedEntityCode";
        public const string LinkedEntityId = "LinkedEntityId";
    }
}
