/*
 * Accepts an entity code only if it is non-null and its lowercased form appears in a fixed list of
 * allowed entity names.
 */
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

using System.Linq;

namespace AlmeVia.Service.Entity.Validation.Common
{
    public class EntityCodeValidator : IEntityCodeValidator
    {
        /// <summary>
        /// Keep entries lowercase. Input is lowercased before the lookup, so a mixed-case entry
        /// could never match.
        /// </summary>
        private readonly string[] _allowedEntityCodes =
        {
            "bugs", 
            "defects",
            "requirements",
            "funcspecs",
            "functionalspecs",
            "tests",
            "testsets",
            "projecttasks",
            "releases",
            "testconfigurations",
            "projectplans",
            "testhosts",
            "contacts",
            "projects",
            "projectplantasks",
            "testautomations",
            "testcases",
            "notes",
            "attachments",
            "teststeps",
            "testrunresults",
            "testschedules"
        };

        public bool ValidEntityCode(string entityCode)
        {
            // Null returns false before ToLower is reached. For example, "TestSets" becomes
            // "testsets" and passes.
            return entityCode != null && _allowedEntityCodes.Contains(entityCode.ToLower());
        }
    }
}
