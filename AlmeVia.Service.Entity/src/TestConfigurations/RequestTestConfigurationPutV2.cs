/*
 * Request body for updating one test configuration through a version 2 PUT route. ProjectId and Id
 * are taken from the URL path and pick the record, while the other properties are read from the
 * request body. The updated record comes back as a ResponseTestConfigurationSingle. Nullable
 * properties can be left out without implying a value, whereas the plain int and bool properties
 * fall back to 0 or false when omitted.
 */
using System;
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
    [Route(
        "/api/v2/projects/{ProjectId}/configurations/{Id}", "PUT",
        Summary = "Updates a test configuration",
        Notes =
            "The test configuration with the specified ID must exist. The authenticating user must have the " +
            "<i>Update</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class RequestTestConfigurationPutV2 :
        IRequestTestConfigurationWrite, ICustomFieldsDto, IIdentifiableDto, IRequestDto,
        IReturn<ResponseTestConfigurationSingle>
    {
        /// <summary>
        /// Both path values must match the route placeholders by name; otherwise binding leaves
        /// them at 0.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test configuration", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId
        {
            get;
            set;
        }

        [ApiMember(Name="Id", Description="The ID of the test configuration you need to update", ParameterType="path", DataType="int", IsRequired=true)]
        public int Id
        {
            get;
            set;
        }

        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a request can leave the folder out and still be told apart from any real
        /// folder ID.
        /// </summary>
        [Description("The ID of the folder to which the test configuration belongs")]
        public int? FolderId
        {
            get;
            set;
        }

        [Description("The title of the test configuration")]
        public string Title
        {
            get;
            set;
        }

        [Description("The test configuration description. Can include an HTML markup")]
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable like FolderId, so a missing value stays null instead of turning into false.
        /// </summary>
        [Description("Is test configuration active or not")]
        public bool? IsActive
        {
            get;
            set;
        }

        /// <summary>
        /// This property is not nullable, so omitting it from the body leaves 0 rather than null,
        /// and an absent owner then looks the same as user 0.
        /// </summary>
        [Description("The ID of the user who owns the test configuration")]
        public int OwnerUserId
        {
            get;
            set;
        }

        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId
        {
            get;
            set;
        }

        [Description("The ID of the operation that imported the test configuration from an external file to the Test Library. If the test configuration was not imported, is 0")]
        public int ImportId
        {
            get;
            set;
        }

        /// <summary>
        /// A plain bool, so leaving it out of the body sends false; OperatingSystem, Browser and
        /// Resolution below are free-form strings.
        /// </summary>
        [Description("Is CrossBrowserTesting")]
        public bool IsCBT
        {
            get;
            set;
        }

        [Description("Operating System")]
        public string OperatingSystem
        {
            get;
            set;
        }

        [Description("Browser")]
        public string Browser
        {
            get;
            set;
        }

        [Description("Resolution")]
        public string Resolution
        {
            get;
            set;
        }
    }
}
