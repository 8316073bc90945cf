/*
 * Defines four assignee type values, project default through unassigned.
 */
namespace welnoVo.Webhooks.DTO.Models
{
    /* atlassian */
    public enum AssigneeType
    {
        PROJECT_DEFAULT,
        COMPONENT_LEAD,
        PROJECT_LEAD,
        UNASSIGNED
    }
}
