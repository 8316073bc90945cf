/*
 * Internal message texts for the business-logic layer, most of them composite format strings whose
 * numbered placeholders take positional arguments. Being const, each value is copied into the code
 * that reads it at compile time, so an edit takes effect only where that code is rebuilt.
 */
namespace ZALNETIA.Core.Manager.BizLogic
{
    internal static class ErrorMessages
    {
        /// <summary>
        /// {0} takes the context FKId and {1} the entity ID, in that order.
        /// </summary>
        internal const string ContextFkIdDiffersFromEntityIdCode = "The context FKId '{0}' and the entity ID '{1}' must be the same.";
        internal const string ContextEntityCodeDiffersFromCurrentEntityCode = "The context entityCode '{0}' and the entity EntityCode '{1}' must be the same.";
        /// <summary>
        /// {0} receives the type and {1} the ID.
        /// </summary>
        internal const string EntityNotFound = "The entity of the {0} type with ID={1} not found.";
        internal const string UnknownUserId = "The user ID should be known.";
        internal const string UnknownProjectId = "The project ID should be known.";
        internal const string UnknownParentEntityId = "The parent entity ID should be known.";
        internal const string UnknownOperation = "Unknown operation.";
        internal const string BizRuleReturnedNullInAdd = "BizRule returned NULL in ADD.";
        internal const string BizRuleReturnedNullInUpdate = "BizRule returned NULL in UPDATE.";
        internal const string BizRuleReturnedNullInDelete = "BizRule should return NULL in DELETE.";
        internal const string ContectRolesAreNull = "The context property 'Roles' is NULL.";
        internal const string ActualFinishEnteredActualStartEmpty = "The Actual Finish value is specified, but the Actual Start value is not specified. Please specify the Actual Start value and try again.";
        internal const string ActualFinishMustBeLaterThanActualStart = "The Actual Finish must be a later date than the Actual Start. Please try again.";
        /// <summary>
        /// Unlike the two messages above, this one states a rule that involves hours as well as
        /// dates: equal actual start and finish are allowed only under 24 hours.
        /// </summary>
        internal const string ActualFinishIsEqualToActualStart = "If the Actual Finish value is equal to the Actual Start value, then Actual hours must be less than 24. Please try again.";

        internal const string InvalidReleaseTypeFieldMessage = "Invalid release type";
        internal const string ParentReleaseDoesNotExists = "No parent release.";
        internal const string IterationReleaseParentMustBeRelease = "The type of the parent release must be Release.";
        internal const string ReleaseIdMustBeIdOfParentRelease = "ReleaseID must be the identifier of the parent release.";
        /// <summary>
        /// Placeholders appear out of order: with arguments "F" for folder, "P" for project and "E"
        /// for entity, the text reads "The F folder was not found in the E entity of the P
        /// project."
        /// </summary>
        internal const string FolderNotFound = "The {0} folder was not found in the {2} entity of the {1} project.";
        internal const string FolderToParentCircularReference = "A folder cannot be a parent of itself, nor can its subfolders be its parent folders. Please choose a different parent folder.";
        /// <summary>
        /// The angle brackets are literal text, since only braces act as placeholders; {0} receives
        /// the field name.
        /// </summary>
        internal const string RichTextEditorFieldHtmlScriptTagFound = "Forbidden <script> HTML tag was found in field '{0}'. Remove that tag and try again.";       
    }
}
