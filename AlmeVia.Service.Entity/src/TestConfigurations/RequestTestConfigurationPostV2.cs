/*
 * Request body for creating a test configuration in the project named by the {ProjectId} path
 * segment. The route has no {Id} and the class does not implement IIdentifiableDto, since the
 * configuration has no ID until it is created. Unlike the PATCH request, every field is a plain
 * auto-property, so an omitted field cannot be told apart from one sent with its default value.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestConfigurations
{
    [Api("Test Configuration Service")]
    [Route("/api/v2/projects/{ProjectId}/configurations", "POST",
         Summary = "Creates a new test configuration",
         Notes = "The authenticating user must have the <i>Add</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class RequestTestConfigurationPostV2 : ICustomFieldsDto, IProjectSpecificDto, IRequestTestConfigurationWrite, IRequestDto, IReturn<ResponseTestConfigurationSingle>
    {		
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

	    [ApiMember(Name="ProjectId", Description="The ID of the project you need to add a test to", ParameterType="path", DataType="int", IsRequired=true)]
	    public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted folder binds as null, not 0.
        /// </summary>
        [Description("The ID of the folder to which the test configuration belongs")]
        public int? FolderId { get; set; }

        [Description("The title of the test configuration")]
        public string Title { get; set; }

        [Description("The test configuration description. Can include an HTML markup")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable, so leaving it out gives null rather than false.
        /// </summary>
        [Description("Is test configuration active or not")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Not nullable, so an omitted owner reads as 0.
        /// </summary>
        [Description("The ID of the user who owns the test configuration")]
        public int OwnerUserId { get; set; }

        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }

        /// <summary>
        /// Stays 0 when omitted, which its description treats as not imported.
        /// </summary>
        [Description("The ID of the operation that imported the test configuration from an external file to the Test Library. If the test configuration was not imported, is 0")]
        public int ImportId { get; set; }

        /// <summary>
        /// Reads false when omitted.
        /// </summary>
        [Description("Is CrossBrowserTesting")]
        public bool IsCBT { get; set; }

        [Description("Operating System")]
        public string OperatingSystem { get; set; }

        [Description("Browser")]
        public string Browser { get; set; }

        [Description("Resolution")]
        public string Resolution { get; set; }
    }
}
