using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config
{
    #region ListingConfigResponse
    /// <summary>
    /// A single listing action, identified only by its Type string.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigAction
    {
        /// <summary>
        /// Action type
        /// </summary>
		[DataMember(Name = "Type")]
		[Description("A type of action")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Column description sent to the listing grid. Width is in pixels, and ListManagerId is set
    /// only for number columns that are backed by a list.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigColumn : IResponseDto
    {
        /// <summary>
        /// Column name
        /// </summary>
		[DataMember(Name = "Name")]
		[Description("A name of column")]
		public string Name { get; set; }

        /// <summary>
        /// Type of the source.
        /// </summary>
		[DataMember(Name = "Source")]
		[Description("A source of column")]
		public string Source { get; set; }

		/// <summary>
        /// Column type
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("A type of column")]
        public string Type { get; set; }

        /// <summary>
        /// Column caption
        /// </summary>
		[DataMember(Name = "Caption")]
		[Description("A caption of column")]
		public string Caption { get; set; }

        /// <summary>
        /// Width of columns in pixels
        /// </summary>
		[DataMember(Name = "Width")]
		[Description("A width of column")]
		public int Width { get; set; }

        /// <summary>
        /// Shows whether the column is sortable or not
        /// </summary>
		[DataMember(Name = "Sortable")]
		[Description("Specifies whether the field is sortable")]
		public bool Sortable { get; set; }

        /// <summary>
        /// In case of Number field if it is related to List, list manager ID of the list
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [Description("Specifies Id of List Manager for Nbr field if it is related to List")]
        public int? ListManagerId { get; set; }

        /// <summary>
        /// Shows whether the column can be edited or not
        /// </summary>
        [DataMember(Name = "Editable")]
        [Description("Specifies whether the field can be modified")]
        public bool Editable { get; set; }

        /// <summary>
        /// Shows whether the column is hidden or not
        /// </summary>
        [DataMember(Name = "Hidden")]
        [Description("Specifies whether the field is hidden")]
        public bool Hidden { get; set; }

        /// <summary>
        /// Template text for field (multiline field)
        /// </summary>
        [DataMember(Name = "Template")]
        [Description("Template text for field")]
        public string Template { get; set; }
    }

    /// <summary>
    /// Default value for one field, keyed by field name and held as a string whatever the field
    /// type. The editor config also reuses this type.
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigFieldDefaultValue : IDefaultValue
    {
        /// <summary>
        /// Column name
        /// </summary>
        [DataMember(Name = "FieldName")]
        [Description("Field Name")]
        public string FieldName { get; set; }

        /// <summary>
        /// Column default value
        /// </summary>
        [DataMember(Name = "DefaultValue")]
        [Description("Default field value")]
        public string DefaultValue { get; set; }
    }
    #endregion
}
