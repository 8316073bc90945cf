using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.Field.Edit
{
    #region Defect Edit Field By Name Combobox Service
    /// <summary>
    /// Request for the values of one editable defect field's dropdown. The {ProjectId} and {Name}
    /// route placeholders bind to the properties of the same names, so renaming a property breaks
    /// the route. IProjectSpecificDto needs ProjectId to stay an int property with that name.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Defect)]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/bugs/editfields/{Name}/combobox", "GET", Summary = "Returns a list of the editable field values", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    public class DefectEditFieldByNameComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// The ID of the project
        /// </summary>        
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// The name of the editable field
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the editable field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// Current value of selected combobox
        /// </summary>
        [DataMember(Name = "CurrentValue")]
        [ApiMember(Name = "CurrentValue", Description = "Current value of selected combobox", ParameterType = "query")]
        public string CurrentValue { get; set; }
        /// <summary>
        /// Specified in that all values must be returned
        /// </summary>
        [DataMember(Name = "ShowAll")]
        [ApiMember(Name = "ShowAll", Description = "Specified in that all values must be returned", ParameterType = "query")]
        public Boolean? ShowAll { get; set; }
    }
    #endregion

    #region Edit Field Response

    /// <summary>
    /// Describes one editable field to the UI. Each DataMember Name fixes the JSON key, so a
    /// property can be renamed in C# without changing the wire format, but changing a Name string
    /// changes the contract clients read.
    /// </summary>
    [DataContract, Api]
    public class EditFieldResponse : IResponseDto
    {
        /// <summary>
        /// The name of the editable field
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("The name of the editable field")]
        // ReSharper disable once InconsistentNaming
        public string Name { get; set; }

        /// <summary>
        /// The source of the editable field
        /// </summary>
        [DataMember(Name = "Source")]
        [Description("The source of the editable field")]
        // ReSharper disable once InconsistentNaming
        public string Source { get; set; }

        /// <summary>
        /// The type of the editable field
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("The type of the editable field")]
        // ReSharper disable once InconsistentNaming
        public string Type { get; set; }

        /// <summary>
        /// The caption of the editable field
        /// </summary>
        [DataMember(Name = "Caption")]
        [Description("The caption of the editable field")]
        // ReSharper disable once InconsistentNaming
        public string Caption { get; set; }

        /// <summary>
        /// The width of the editable field
        /// </summary>
        [DataMember(Name = "Width")]
        [Description("The width of the editable field")]
        // ReSharper disable once InconsistentNaming
        public int Width { get; set; }

        /// <summary>
        /// Specifies whether the field is editable
        /// </summary>
        [DataMember(Name = "Editable")]
        [Description("Specifies whether the field is editable")]
        // ReSharper disable once InconsistentNaming
        public bool Editable { get; set; }

        /// <summary>
        /// Specifies whether the field is hidden
        /// </summary>
        [DataMember(Name = "Hidden")]
        [Description("Specifies whether the field is hidden")]
        // ReSharper disable once InconsistentNaming
        public bool Hidden { get; set; }

        /// <summary>
        /// Template format
        /// </summary>
        [DataMember(Name = "TemplateValue")]
        [Description("Template format")]
        // ReSharper disable once InconsistentNaming
        public string TemplateValue { get; set; }

        /// <summary>
        /// Default field value
        /// </summary>
        [DataMember(Name = "DefaultValue")]
        [Description("Default field value")]
        // ReSharper disable once InconsistentNaming
        public string DefaultValue { get; set; }
        /// <summary>
        /// Possible actions
        /// </summary>        
        [DataMember(Name = "Actions")]
        [Description("Possible actions")]
        // ReSharper disable once InconsistentNaming
        public EditorActions Actions { get; set; }

        /// <summary>
        /// A list of the validation rules
        /// </summary>
        [DataMember(Name = "ValidationRules")]
        [Description("A list of the validation rules")]
        // ReSharper disable once InconsistentNaming
        public List<EditorValidationRule> ValidationRules { get; set; }

    }

    /// <summary>
    /// One validation rule attached to an EditFieldResponse. Value is a string whatever the rule's
    /// kind, so the client has to interpret it together with Name.
    /// </summary>
    [DataContract, Api]
    public class EditorValidationRule : IResponseDto
    {
        /// <summary>
        /// The name of the validation rule
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("The name of the validation rule")]
        // ReSharper disable once InconsistentNaming
        public string Name { get; set; }

        /// <summary>
        /// The caption of the validation rule
        /// </summary>
        [DataMember(Name = "Caption")]
        [Description("The caption of the validation rule")]
        // ReSharper disable once InconsistentNaming
        public string Caption { get; set; }

        /// <summary>
        /// The value of the validation rule
        /// </summary>
        [DataMember(Name = "Value")]
        [Description("The value of the validation rule")]
        // ReSharper disable once InconsistentNaming
        public string Value { get; set; }
    }

    /// <summary>
    /// Collection of editable field descriptions. The overrides exist only to attach ApiMember
    /// documentation to the inherited Metadata and Results members. Their types must match the base
    /// class or the override will not compile.
    /// </summary>
    public class ResponseEditFieldCollection : CollectionResponseBase<EditFieldResponse>
    {
        /// <summary>
        /// IsRequired here only affects the generated API documentation. It does not make the
        /// serializer reject a response without metadata.
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the editable fields list", ParameterType = "body",
            DataType = "Metadata", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results is an array, not a List, because that is the type the base class declares for
        /// the override.
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of editable fields", ParameterType = "body",
            DataType = "List", IsRequired = true)]
        public override EditFieldResponse[] Results { get; set; }
    }
    #endregion

    #region Test Configuration Operating System Field Combobox Service
    /// <summary>
    /// Request for the operating-system dropdown of test configurations. Device is an optional
    /// query value and is null when the client omits it. Only ProjectId comes from the path.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestConfigurations)]
    [Api(Description = "Edit Field service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/editfields/operatingsystem/combobox", "GET", Summary = "Returns a list of the operating systems", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test configurations.")]
    public class TestConfigurationOSFieldComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// The ID of the project
        /// </summary>        
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }        
        /// <summary>
        /// The name of the device
        /// </summary>
        [DataMember(Name = "Device")]
        [ApiMember(Name = "Device", Description = "The name of the device", ParameterType = "query")]
        public string Device { get; set; }
    }
    #endregion
}
