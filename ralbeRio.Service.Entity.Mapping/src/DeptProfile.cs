/*
 * Registers AutoMapper maps between the department entity and its UI and login shapes. Members
 * that have no source, or that other code sets, are ignored so AutoMapper's configuration
 * validation does not report them as unmapped.
 */
namespace ralbeRio.Service.Entity.Mapping
{
    using AutoMapper;
    using ralbeRio.Service.Entity.Login.Depts;
    using ralbeRio.Service.Entity.UI.Dept;
    using ZALNETIA.Common.Domain;

    public class DeptProfile : Profile
    {
        public DeptProfile()
        {
            // UserName is ignored, so it stays at its default unless code after the mapping fills
            // it.
            this.CreateMap<Dept, DeptResponseSingle>()
                .ForMember(x => x.UserName, o => o.Ignore());

            // When a patch is mapped onto an existing Dept, the audit fields, updating user and
            // display names are left unchanged. Id is matched by name here, unlike in the post
            // map.
            this.CreateMap<DeptPatchRequest, Dept>()
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.CompanyName, o => o.Ignore())
                .ForMember(d => d.DeptApp, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore());

            // Id is also ignored, so a new Dept never takes an Id from the request.
            this.CreateMap<DeptPostRequest, Dept>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.UpdateUserId, o => o.Ignore())
                .ForMember(d => d.DateCreated, o => o.Ignore())
                .ForMember(d => d.DateUpdated, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.CompanyName, o => o.Ignore())
                .ForMember(d => d.DeptApp, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore());

            // DeptId and Name come from Id and CompanyName. The ignored login fields stay at their
            // defaults for later code to set.
            this.CreateMap<Dept, LoginDeptResponseSingle>()
                .ForMember(d => d.DeptId, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => s.CompanyName))
                .ForMember(d => d.LastVisit, o => o.Ignore())
                .ForMember(d => d.DateFormat, o => o.Ignore())
                .ForMember(d => d.TimeZoneOffset, o => o.Ignore())
                .ForMember(d => d.ServerTimeOffset, o => o.Ignore())
                .ForMember(d => d.Logo, o => o.Ignore())
                .ForMember(d => d.LastProjectId, o => o.Ignore())
                .ForMember(d => d.Selected, o => o.Ignore())
                .ForMember(d => d.IsTrial, o => o.Ignore())
                .ForMember(d => d.AllowedProjects, o => o.Ignore());
        }
    }
}
