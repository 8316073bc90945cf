using AutoMapper;
using ZALNETIA.Common.Domain;
using AlmeVia.Service.Entity.Defects;

namespace AlmeVia.Service.Entity.Mapping
{
    public class DefectProfile : Profile
    {
        public DefectProfile()
        {
            // The service's DefectDetails and Description are swapped relative to the domain: the
            // domain Description text goes to DefectDetails, and the response Description is left
            // unset. Hours go from the domain type to float, which keeps about seven significant
            // digits.
            this.CreateMap<ZALNETIA.Common.Domain.Defect, ResponseSingleDefect>()
#if DEFECT_DETAILS // members of another version: neither ResponseSingleDefect nor Defect has DefectDetails, Project, LorbevelDefectHistory or Comment, so Description maps by name
                .ForMember(d => d.DefectDetails, o => o.MapFrom(s => s.Description))
                .ForMember(d => d.Description, o => o.Ignore())
#endif
                .ForMember(d => d.Status, o => o.MapFrom(s => s.StatusCode))
                .ForMember(d => d.OpenedBy, o => o.MapFrom(s => s.CreateUserId))
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (float)s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (float)s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (float)s.EstHrsRemaining));

            // The reverse map swaps the same pair back. Members the response does not carry are
            // ignored so that AutoMapper configuration validation passes. Hours are cast to
            // decimal?, keeping the destination nullable.
            this.CreateMap<ResponseSingleDefect, ZALNETIA.Common.Domain.Defect>()
#if DEFECT_DETAILS // members of another version: neither ResponseSingleDefect nor Defect has DefectDetails, Project, LorbevelDefectHistory or Comment, so Description maps by name
               .ForMember(d => d.DefectDetails, o => o.Ignore())
               .ForMember(d => d.Description, o => o.MapFrom(s => s.DefectDetails))
               .ForMember(d => d.Project, o => o.Ignore())
               .ForMember(d => d.LorbevelDefectHistory, o => o.Ignore())
               .ForMember(d => d.Comment, o => o.Ignore())
#endif
               .ForMember(d => d.EstHrs, o => o.MapFrom(s => (decimal?)s.EstHrs))
               .ForMember(d => d.ActHrs, o => o.MapFrom(s => (decimal?)s.ActHrs))
               .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (decimal?)s.EstHrsRemaining));

            this.CreateMap<ZALNETIA.Common.Domain.Defect, RequestDefectPut>()
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (float)s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (float)s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (float)s.EstHrsRemaining));


            this.CreateMap<RequestDefectPut, ZALNETIA.Common.Domain.Defect>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => s.EstHrsRemaining));

            // A new defect takes the request's fields by name; the status goes to StatusCode and the
            // custom fields are written by the DTO mapper into CustomValues.
            this.CreateMap<RequestDefectPost, ZALNETIA.Common.Domain.Defect>()
                .ForMember(d => d.StatusCode, o => o.MapFrom(s => s.Status))
                .ForMember(d => d.CustomFields, o => o.Ignore());

            // A patch changes only the fields the request set (their *HasValue flags).
            this.CreateMap<RequestDefectPatch, ZALNETIA.Common.Domain.Defect>()
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ProjectId, o => o.Ignore())
                .ForMember(d => d.Title, o => o.Condition(s => s.TitleHasValue))
                .ForMember(d => d.StatusCode, o => { o.Condition(s => s.StatusHasValue); o.MapFrom(s => s.Status); })
                .ForMember(d => d.ActHrs, o => o.Condition(s => s.ActHrsHasValue))
                .ForMember(d => d.ActualResults, o => o.Condition(s => s.ActualResultsHasValue))
                .ForMember(d => d.AssigneeUserId, o => o.Condition(s => s.AssigneeUserIdHasValue))
                .ForMember(d => d.Description, o => o.Condition(s => s.DescriptionHasValue))
                .ForMember(d => d.EstHrs, o => o.Condition(s => s.EstHrsHasValue))
                .ForMember(d => d.EstHrsRemaining, o => o.Condition(s => s.EstHrsRemainingHasValue))
                .ForMember(d => d.ExpectedResults, o => o.Condition(s => s.ExpectedResultsHasValue))
                .ForMember(d => d.FolderId, o => o.Condition(s => s.FolderIdHasValue))
                .ForMember(d => d.FunctionalAreaCode, o => o.Condition(s => s.FunctionalAreaCodeHasValue))
                .ForMember(d => d.ActStart, o => o.Condition(s => s.ActStartHasValue))
                .ForMember(d => d.ActFinish, o => o.Condition(s => s.ActFinishHasValue))
                .ForMember(d => d.EstStart, o => o.Condition(s => s.EstStartHasValue))
                .ForMember(d => d.EstFinish, o => o.Condition(s => s.EstFinishHasValue))
                .ForMember(d => d.HowFoundCode, o => o.Condition(s => s.HowFoundCodeHasValue))
                .ForMember(d => d.IssueCode, o => o.Condition(s => s.IssueCodeHasValue))
                .ForMember(d => d.ModuleCode, o => o.Condition(s => s.ModuleCodeHasValue))
                .ForMember(d => d.ResolutionCode, o => o.Condition(s => s.ResolutionCodeHasValue))
                .ForMember(d => d.PctComplete, o => o.Condition(s => s.PctCompleteHasValue))
                .ForMember(d => d.PriorityCode, o => o.Condition(s => s.PriorityCodeHasValue))
                .ForMember(d => d.Resolution, o => o.Condition(s => s.ResolutionHasValue))
                .ForMember(d => d.SeverityCode, o => o.Condition(s => s.SeverityCodeHasValue))
                .ForMember(d => d.SoftwareVersionCode, o => o.Condition(s => s.SoftwareVersionCodeHasValue))
                .ForMember(d => d.StepsToRepro, o => o.Condition(s => s.StepsToReproHasValue))
                .ForMember(d => d.OriginalId, o => o.Condition(s => s.OriginalIdHasValue))
                .ForMember(d => d.OwnerUserId, o => o.Condition(s => s.OwnerUserIdHasValue));
        }
    }
}
