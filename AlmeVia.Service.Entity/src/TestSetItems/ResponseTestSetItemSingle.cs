using System;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.TestSetItems
{
    /// <summary>
    /// One test set item as returned by the service. Id is the item's own ID, not the test set ID,
    /// which the request contracts carry in their Id. The test set ID is returned separately as
    /// TestSetId. Title and the step, file and note counts are returned data and appear in none of
    /// the write contracts.
    /// </summary>
    public class ResponseTestSetItemSingle : IResponseDto, IIdentifiableDto, IProjectSpecificDto
    {
        /// <summary>
        /// The unique identifier of the item
        /// </summary>
        [Description("The unique identifier of the item")]
        public int Id { get; set; }
        /// <summary>
        /// The ID of the project to which the test set item belongs
        /// </summary>
        [Description("The ID of the project to which the test set item belongs")]
        public int ProjectId { get; set; }
        /// <summary>
        /// The ID of the test set to which the item belongs
        /// </summary>
        [Description("The ID of the test set to which the item belongs")]
        public int TestSetId { get; set; }
        /// <summary>
        /// The ID of the test to which the item corresponds
        /// </summary>
        [Description("The ID of the test to which the item corresponds")]
        public int TestId { get; set; }
        /// <summary>
        /// The ordinal number of the item in the test set
        /// </summary>
        [Description("The ordinal number of the item in the test set")]
        public int Seq { get; set; }
        /// <summary>
        /// Specifies whether the item is enabled (active) in the test set
        /// </summary>
        [Description("Specifies whether the item is enabled (active) in the test set")]
        public bool IsActive { get; set; }
        /// <summary>
        /// Specifies whether the test set run will stop when the item fails
        /// </summary>
        [Description("Specifies whether the test set run will stop when the item fails")]
        public bool IsStoppedOnFail { get; set; }
        /// <summary>
        /// The ID of the user to whom the item is assigned
        /// </summary>
        [Description("The ID of the user to whom the item is assigned")]
        public int AssigneeUserId { get; set; }
        /// <summary>
        /// The ID of the host to which the item is assigned
        /// </summary>
        [Description("The ID of the host to which the item is assigned")]
        public int DefaultHostId { get; set; }
        /// <summary>
        /// The date when the test set item was created
        /// </summary>
        [Description("The date when the test set item was created")]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// The date when the test set item was last modified
        /// </summary>
        [Description("The date when the test set item was last modified")]
        public DateTime DateUpdated { get; set; }
        /// <summary>
        /// The ID of the user who created the test set item
        /// </summary>
        [Description("The ID of the user who created the test set item")]
        public int CreateUserId { get; set; }
        /// <summary>
        /// The ID of the user who updated the test set item
        /// </summary>
        [Description("The ID of the user who updated the test set item")]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// The title (name) of the test set item
        /// </summary>
        [Description("The title (name) of the test set item")]
        public string Title { get; set; }
        /// <summary>
        /// The number of steps the test set item has
        /// </summary>
        [Description("The number of steps the test set item has")]
        public int NbrSteps { get; set; }
        /// <summary>
        /// The number of files attached to the test set item
        /// </summary>
        [Description("The number of files attached to the test set item")]
        public int NbrFiles { get; set; }
        /// <summary>
        /// The number of notes attached to the test set item
        /// </summary>
        [Description("The number of notes attached to the test set item")]
        public int NbrNotes { get; set; }
        /// <summary>
        /// Represents a dictionary of parameter's values accessed by names
        /// </summary>
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public TestParamsDto[] TestSetItemParams { get; set; }
    }
}
