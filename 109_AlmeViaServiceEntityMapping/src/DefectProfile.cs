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
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (float)s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (float)s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (float)s.EstHrsRemaining));

            // The reverse map swaps the same pair back. Members the response does not carry are
            // ignored so that AutoMapper configuration validation passes. Hours are cast to
            // decimal?, keeping the destination nullable.
            this.CreateMap<ResponseSingleDefect, ZALNETIA.Common.Domain.Defect>()
#if DEFECT_DETAILS // members of another version: neither ResponseSingleDefect nor Defect has DefectDetails, Project, LorbevelDefectHistory or Comment, so Description maps by name
               .ForMember(d => d.DefectDetails, o => o.MapFrom(s => s.Description))
               .ForMember(d => d.Description, o => o.Ignore())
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


            // A float that is NaN, infinite or beyond the decimal range throws OverflowException
            // when cast to decimal.
            this.CreateMap<RequestDefectPut, ZALNETIA.Common.Domain.Defect>()
                .ForMember(d => d.EstHrs, o => o.MapFrom(s => (decimal)s.EstHrs))
                .ForMember(d => d.ActHrs, o => o.MapFrom(s => (decimal)s.ActHrs))
                .ForMember(d => d.EstHrsRemaining, o => o.MapFrom(s => (decimal)s.EstHrsRemaining));
        }
    }
}
