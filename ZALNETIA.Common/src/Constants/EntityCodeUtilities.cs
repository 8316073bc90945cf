/*
 * Converts entity codes between three forms: the aliases used in requests and responses, the
 * EntityCode enum names, and user-facing singular and plural labels. PrepareEntityCode maps
 * incoming "defects" and "requirements" to the enum names, and EntityCodeToResponse maps those two
 * names back. ConvertFields renames metadata fields in place for the two entities that have
 * display-name columns. The string overloads parse case-insensitively and fall back to the input
 * unchanged, so an unknown code is echoed back rather than rejected.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ServiceStack.Common.Extensions;

namespace ZALNETIA.Common.Constants
{
    public static class EntityCodeUtilities
    {
        /// <summary>
        /// Normalizes an incoming entity code to its enum name. For example, "Defects" gives
        /// "Bugs", "funcspecs" gives "FunctionalSpecs" and "testsets" gives "TestSets".
        /// </summary>
        public static string PrepareEntityCode(string entityCode)
        {
            // A null code throws NullReferenceException from ToLower; the method expects a
            // non-null string.
            switch (entityCode.ToLower())
            {
                case "defects":
                    return EntityCode.Bugs.ToString();
                case "requirements":
                case "funcspecs":
                    return EntityCode.FunctionalSpecs.ToString();
                default:
                    // A case-insensitive parse through ToEntityCode, so any casing of an enum name
                    // comes back in the enum's own casing.
                    var code = entityCode.ToEntityCode();
                    if (code != EntityCode.Unknown)
                    {
                        return code.ToString();
                    }
                    break;
            }

            // Reached only when the parse gives Unknown, and returns the caller's text untouched.
            return entityCode;
        }

        /// <summary>
        /// Reverses PrepareEntityCode for its two aliases, so "bugs" gives "Defects" and
        /// "FunctionalSpecs" gives "Requirements". Every other code is returned exactly as passed,
        /// with no change of case.
        /// </summary>
        public static string EntityCodeToResponse(string entityCode)
        {
            switch (entityCode.ToLower())
            {
                case "bugs":
                    return "Defects";
                case "functionalspecs":
                    return "Requirements";
                default:
                    return entityCode;
            }
        }

        /// <summary>
        /// The Linked* codes and TestRunResults have no singular case and reach the default, which
        /// passes the enum name through RemoveS.
        /// </summary>
        public static string GetUserFriendlyEntityNameSingular(this EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Bugs:
                    return "Defect";
                case EntityCode.TestCases:
                    return "Test Case";
                case EntityCode.FunctionalSpecs:
                    return "Requirement";
                case EntityCode.Contacts:
                    return "Contact";
                case EntityCode.ProjectTasks:
                    return "Agile Task";
                case EntityCode.Tests:
                    return "Test";
                case EntityCode.TestSets:
                    return "Test Set";
                case EntityCode.TestConfigurations:
                    return "Configuration";
                case EntityCode.TestHosts:
                    return "Test Host";
                case EntityCode.TestSchedules:
                    return "Test Schedule";
                case EntityCode.Releases:
                    return "Release";
                case EntityCode.ProjectPlans:
                    return "Project Plan";
                case EntityCode.Audits:
                    return "History";
                case EntityCode.Notes:
                    return "Note";
                case EntityCode.FastEditAudits:
                    return "Fast Edit History";
                case EntityCode.LinkedItems:
                    return "Linked Items";
                case EntityCode.Attachments:
                    return "File";
                case EntityCode.Folders:
                    return "Folder";
                case EntityCode.Filters:
                    return "Filter";
                case EntityCode.TestTokens:
                    return "Test Token";
                case EntityCode.TestRuns:
                    return "Test Run";
                case EntityCode.ListManager:
                    return "Manage List";
                case EntityCode.Workflows:
                    return "Workflow";
                case EntityCode.GalleryItems:
                    return "Gallery Item";
                case EntityCode.CustomFields:
                    return "Custom Field";
                case EntityCode.WorkHours:
                    // WorkHours and ProjectPlanHours share the label "My Hours", so the label
                    // alone cannot tell them apart.
                    return "My Hours";
                case EntityCode.EmailAlerts:
                    return "Email Alert";
                case EntityCode.ProjectPlanHours:
                    return "My Hours";
                case EntityCode.FileExchanges:
                    return "Shared Document";
                case EntityCode.Projects:
                    return "Project";
                case EntityCode.Persons:
                    return "User";
                default:
                    return entityCode.ToString().RemoveS();
            }
        }

        /// <summary>
        /// Unlike the singular form, the default returns the raw enum name with no RemoveS. Some
        /// labels are not simple plurals: Audits gives "Histories" and TestRuns gives "Run
        /// History".
        /// </summary>
        public static string GetUserFriendlyEntityNamePlural(this EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.Bugs:
                    return "Defects";
                case EntityCode.TestCases:
                    return "Test Cases";
                case EntityCode.FunctionalSpecs:
                    return "Requirements";
                case EntityCode.Contacts:
                    return "Contacts";
                case EntityCode.ProjectTasks:
                    return "Agile Tasks";
                case EntityCode.Tests:
                    return "Tests";
                case EntityCode.TestSets:
                    return "Test Sets";
                case EntityCode.TestConfigurations:
                    return "Configurations";
                case EntityCode.TestHosts:
                    return "Test Hosts";
                case EntityCode.TestSchedules:
                    return "Test Schedules";
                case EntityCode.Releases:
                    return "Releases";
                case EntityCode.ProjectPlans:
                    return "Project Plans";
                case EntityCode.Audits:
                    return "Histories";
                case EntityCode.Notes:
                    return "Notes";
                case EntityCode.FastEditAudits:
                    return "Fast Edit Histories";
                case EntityCode.LinkedItems:
                    return "Linked Items";
                case EntityCode.Attachments:
                    return "Files";
                case EntityCode.Folders:
                    return "Folders";
                case EntityCode.Filters:
                    return "Filters";
                case EntityCode.TestTokens:
                    return "Test Tokens";
                case EntityCode.TestRuns:
                    return "Run History";
                case EntityCode.LinkedTestsToRequirements:
                    return "Tests linked to Requirements";
                case EntityCode.LinkedTestSetsToRequirements:
                    return "Test Sets linked to Requirements";
                case EntityCode.LinkedTestsToDefects:
                    return "Tests linked to Defects";
                case EntityCode.LinkedTestSetsToDefects:
                    return "Test Sets linked to Defects";
                case EntityCode.TestRunResults:
                    return "Test Run Results";
                case EntityCode.ListManager:
                    return "Manage Lists";
                case EntityCode.Workflows:
                    return "Workflows";
                case EntityCode.GalleryItems:
                    return "Gallery Items";
                case EntityCode.CustomFields:
                    return "Custom Fields";
                case EntityCode.WorkHours:
                    return "My Hours";
                case EntityCode.EmailAlerts:
                    return "Email Alerts";
                case EntityCode.ProjectPlanHours:
                    return "My Hours";
                case EntityCode.FileExchanges:
                    return "Shared Documents";
                case EntityCode.Projects:
                    return "Projects";
                case EntityCode.Persons:
                    return "Users";
                default:
                    return entityCode.ToString();
            }
        }

        /// <summary>
        /// Parses case-insensitively and returns the input unchanged when it is not an enum name,
        /// including null. The aliases that PrepareEntityCode handles, such as "defects", are not
        /// translated here.
        /// </summary>
        public static string GetUserFriendlyEntityNameSingular(this string entityCode)
        {
            EntityCode code;

            if (!Enum.TryParse(entityCode, true, out code)) return entityCode;

            return GetUserFriendlyEntityNameSingular(code);
        }

        public static string GetUserFriendlyEntityNamePlural(this string entityCode)
        {
            EntityCode code;

            if (!Enum.TryParse(entityCode, true, out code)) return entityCode;

            return GetUserFriendlyEntityNamePlural(code);
        }

        /// <summary>
        /// Renames the field metadata in place for the "bugs" and "functionalspecs" codes. It turns
        /// columns ending in "name" into their user-id field names; for example, "AssignedToName"
        /// becomes "AssigneeUserId". Any other code, including the "defects" alias before
        /// PrepareEntityCode, leaves the list untouched. Field names are matched
        /// case-insensitively, and a field with a null Name throws.
        /// </summary>
        public static void ConvertFields(string entityCode, IList<Metadata> fields)
        {
            switch (entityCode.ToLower())
            {
                case "bugs":
                    fields.ForEach(
                        f =>
                            {
                                switch (f.Name.ToLower())
                                {
                                    case "assignedtoname":
                                        f.Name = "AssigneeUserId";
                                        break;
                                    case "ownername":
                                        f.Name = "OwnerUserId";
                                        break;
                                    case "openedbyname":
                                        f.Name = "OpenedBy";
                                        break;
                                    case "closedbyname":
                                        f.Name = "ClosedBy";
                                        break;
                                    case "resolvedbyname":
                                        f.Name = "ResolvedBy";
                                        break;
                                    case "username":
                                        f.Name = "UpdateUserId";
                                        break;
                                }
                            });
                    break;
                // Handles a smaller set than bugs: no ClosedBy or ResolvedBy renaming.
                case "functionalspecs":
                    fields.ForEach(
                        f =>
                            {
                                switch (f.Name.ToLower())
                                {
                                    case "assignedtoname":
                                        f.Name = "AssigneeUserId";
                                        break;
                                    case "username":
                                        f.Name = "UpdateUserId";
                                        break;
                                    case "ownername":
                                        f.Name = "OwnerUserId";
                                        break;
                                    case "openedbyname":
                                        f.Name = "OpenedBy";
                                        break;
                                }
                            });
                    break;
            }
        }

        /// <summary>
        /// The parse ignores case, and like any Enum.TryParse it also accepts numeric text, such as
        /// "2".
        /// </summary>
        public static EntityCode ToEntityCode(this string entityCodeStr)
        {
            var entity = EntityCode.Unknown;
            Enum.TryParse(entityCodeStr, true, out entity);
            return entity;
        }

        /// <summary>
        /// True for only TestHosts, Persons and Projects; every other code gives false.
        /// </summary>
        public static bool IsDeptSpecificEntity(this EntityCode entityCode)
        {
            switch (entityCode)
            {
                case EntityCode.TestHosts:
                case EntityCode.Persons:
                case EntityCode.Projects:
                    return true;
                default:
                    return false;
            }
        }
    }
}
