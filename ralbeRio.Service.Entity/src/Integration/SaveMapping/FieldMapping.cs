/*
 * Describes how the fields of one mapped entity synchronize: file sync on or off with a size
 * limit, a direction from FieldMappingUpdateDirectionEnum, and the list of field pairs.
 * ProjectSaveMappingEntity holds one of these, and each FieldMappingItem inside it can carry value
 * lookups.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain.Connector.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api(Description = "The mapping of the project field")]
    public class FieldMapping
    {
        [DataMember(Name = "SynchFiles")]
        [Description("Specifies whether the files are synchronise")]
        public bool SynchFiles { get; set; }

        /// <summary>
        /// A plain int with no unit stated here; 0 is the value that arrives when the member is
        /// omitted.
        /// </summary>
        [DataMember(Name = "FileSizeLimit")]
        [Description("The limit of file size")]
        public int FileSizeLimit { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of field mapping")]
        public string Name { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of field mapping")]
        public string Description { get; set; }

        [DataMember(Name = "Direction")]
        public FieldMappingUpdateDirectionEnum Direction { get; set; }

        [DataMember(Name = "Mapping")]
        [Description("An array of field mapping items")]
        public List<FieldMappingItem> Mapping { get; set; }
    }
}
