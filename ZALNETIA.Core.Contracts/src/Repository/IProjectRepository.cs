/*
 * Adds six copy calls from a source project to a destination project, covering users, folders,
 * choice lists, custom fields, workflow and escalation rules. Each returns nothing and takes an
 * updateUserId. Three of them also take an EntityCode, and the users, custom fields and rules
 * calls take arrays naming which items to copy.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IProjectRepository : IDataRepository<Project, int>
    {
        void SpCopyUsersToProject(int sourceProjectId, int destinationProjectId, int updateUserId, int[] usersIds);

        void SpCopyFoldersToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode ,int updateUserId);

        void SpCopyChoiceListsToProject(int sourceProjectId, int destinationProjectId, string validationType ,int updateUserId);

        void SpCopyCustomFieldsToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode, int[] fieldsNumbersToCopy, int updateUserId);

        void SpCopyWorkflowToProject(int sourceProjectId, int destinationProjectId, EntityCode entityCode, int updateUserId);

        void SpCopyEscalationRulesToProject(int sourceProjectId, int destinationProjectId, int[] ruleIdsToCopy, int updateUserId);
    }
}
