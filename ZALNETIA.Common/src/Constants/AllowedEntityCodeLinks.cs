/*
 * Two fixed tables of which entity codes may be linked, held in static fields that are built once
 * when the class is first used. AllowedToLinkLists is a flat set of eight codes. AllowedLinks maps
 * eleven source codes to their allowed targets. Both are public, mutable collections shared by
 * every caller, so an Add or Remove anywhere changes the answer for all later lookups.
 */
using System.Collections.Generic;

namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Holds only data; no method here reads or checks the tables.
    /// </summary>
    public static class AllowedEntityCodeLinks
    {
        /// <summary>
        /// Eight codes. This set differs from the targets listed under the Lists key of
        /// AllowedLinks: this one has Lists and no Contacts, and that one has Contacts and no
        /// Lists.
        /// </summary>
        public static List<EntityCode> AllowedToLinkLists = new List<EntityCode> { EntityCode.TestConfigurations,
                                                                    EntityCode.Bugs,
                                                                    EntityCode.Tests,
                                                                    EntityCode.TestSets,
                                                                    EntityCode.FunctionalSpecs,
                                                                    EntityCode.ProjectTasks,
                                                                    EntityCode.Lists,
                                                                    EntityCode.Releases };

        /// <summary>
        /// Keyed by source code, and the rules run one way only: a code can appear as a target
        /// without being a key. For example, Tests lists Contacts, but Contacts has no entry, and
        /// Releases lists LinkedTestsToDefects, which has no entry either. Indexing a code that is
        /// not a key throws KeyNotFoundException, so a caller that may pass any code needs
        /// TryGetValue or ContainsKey. Several entries list their own key, such as Bugs under Bugs
        /// and Tests under Tests, which lets items of the same kind link to each other.
        /// </summary>
        public static Dictionary<EntityCode, List<EntityCode>> AllowedLinks = new Dictionary<EntityCode, List<EntityCode>>
            {
                {EntityCode.ProjectPlans,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                    }
                },
                {EntityCode.TestHosts,
                 new List<EntityCode>
                    {
                        EntityCode.TestConfigurations,
                    }
                },
                {EntityCode.TestSchedules,
                 new List<EntityCode>
                    {
                        EntityCode.Tests,
                        EntityCode.TestSets,
                    }
                },
                {EntityCode.TestSets,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                        EntityCode.TestConfigurations,
                        EntityCode.Bugs,
                        EntityCode.TestSchedules,
                        EntityCode.FunctionalSpecs,
                        EntityCode.ProjectTasks
                    }
                },
                {EntityCode.Releases,
                 new List<EntityCode>
                    {
                        EntityCode.FunctionalSpecs,
                        EntityCode.Bugs,
                        EntityCode.Tests,
                        EntityCode.TestSets,
                        EntityCode.ProjectTasks,
                        EntityCode.ProjectPlans,
                        EntityCode.LinkedTestSetsToDefects,
                        EntityCode.LinkedTestsToDefects,
                        EntityCode.LinkedTestSetsToRequirements,
                        EntityCode.LinkedTestsToRequirements
                    }
                },
                {EntityCode.TestConfigurations,
                 new List<EntityCode>
                    {
                        EntityCode.TestHosts,
                        EntityCode.TestSets,
                        EntityCode.TestConfigurations,
                        EntityCode.Bugs,
                        EntityCode.FunctionalSpecs,
                        EntityCode.Tests,
                        EntityCode.Contacts,
                    }
                },
                {EntityCode.Bugs,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                        EntityCode.TestSets,
                        EntityCode.FunctionalSpecs,
                        EntityCode.ProjectTasks,
                        EntityCode.Tests,
                        EntityCode.TestConfigurations,
                        EntityCode.Bugs,
                        EntityCode.Contacts,
                    }
                },
                {EntityCode.Tests,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                        EntityCode.TestSchedules,
                        EntityCode.Bugs,
                        EntityCode.FunctionalSpecs,
                        EntityCode.ProjectTasks,
                        EntityCode.TestConfigurations,
                        EntityCode.Tests,
                        EntityCode.Contacts
                    }
                },
                {EntityCode.FunctionalSpecs,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                        EntityCode.Bugs,
                        EntityCode.Tests,
                        EntityCode.ProjectTasks,
                        EntityCode.TestConfigurations,
                        EntityCode.FunctionalSpecs,
                        EntityCode.Contacts,
                        EntityCode.TestSets
                    }
                },
                {EntityCode.ProjectTasks,
                 new List<EntityCode>
                    {
                        EntityCode.Releases,
                        EntityCode.Bugs,
                        EntityCode.Tests,
                        EntityCode.ProjectTasks,
                        EntityCode.TestConfigurations,
                        EntityCode.FunctionalSpecs,
                        EntityCode.Contacts,
                        EntityCode.TestSets
                    }
                },
                {EntityCode.Lists,
                 new List<EntityCode>
                    {
                        EntityCode.ProjectTasks,
                        EntityCode.TestConfigurations,
                        EntityCode.Contacts,
                        EntityCode.Bugs,
                        EntityCode.FunctionalSpecs,
                        EntityCode.Tests,
                        EntityCode.TestSets,
                        EntityCode.Releases
                    }
                },
            };
    }
}
