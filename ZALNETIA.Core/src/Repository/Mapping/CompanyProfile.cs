using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// UserName is not stored with the company, and FormatVersion is never overwritten from the
    /// domain object.
    /// </summary>
    public class CompanyProfile : Profile
    {
        public CompanyProfile()
        {
            CreateMap<TableCompany, Company>()
                .ForMember(d => d.UserName, o => o.Ignore()) // since we don't any new value(s)
                ;

            CreateMap<Company, TableCompany>()
                .ForMember(d => d.FormatVersion, o => o.Ignore()) // since we don't any new value(s)
                ;
        }
    }
}
