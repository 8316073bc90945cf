/*
 * Maps WorkflowNode to TableItgWorkflowNode and back, both ways by matching member names, with no
 * renamed, converted or ignored members.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class WorkflowNodeProfile : Profile
    {
        public WorkflowNodeProfile()
        {
            CreateMap<WorkflowNode, TableItgWorkflowNode>();
            CreateMap<TableItgWorkflowNode, WorkflowNode>();
        }
    }
}
