/*
 * Stores the linked-item choices for tests in a project. Its body mirrors
 * LastSelectedLinkedItemResponse field for field, so what is posted has the same shape the GET on
 * the same URL returns. ProjectId comes from the path, and the reply declares that same response
 * type.
 */
using System;

using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Test
{
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/tests/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        /// <summary>
        /// The ID of the project to which the test belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Type, Folder and LinkAs each carry a value-caption pair, as in the response.
        /// </summary>
        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array, so more than one title choice can be stored.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// Marked required in the contract, although a missing bool would simply read as false.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
