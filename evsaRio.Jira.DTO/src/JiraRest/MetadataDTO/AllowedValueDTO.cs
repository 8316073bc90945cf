namespace evsaRio.Jira.DTO.JiraRest.MetadataDTO
{
    using System.Collections.Generic;

    /// <summary>
    /// Allowed value of a field in the create metadata. Options carry Value, other values Name;
    /// a cascading select lists its child options in Children.
    /// </summary>
    public class AllowedValueDTO
    {
        public string Self { get; set; }
        public string Id { get; set; }
        public string Value { get; set; }
        public string Name { get; set; }
        public List<AllowedValueDTO> Children { get; set; }
    }
}
