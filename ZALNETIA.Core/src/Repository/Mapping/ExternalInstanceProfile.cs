/*
 * Registers two-way AutoMapper maps between the ExternalInstance domain object and the
 * TableItgInstance row.
 */
namespace ZALNETIA.Core.Repository.Mapping
{
    using AutoMapper;
    using ZALNETIA.Common.Domain.Connector;
    using ZALNETIA.Core.Repository.Entity.DbModels;

    /// <summary>
    /// Mapping profile for External Instance
    /// </summary>
    public class ExternalInstanceProfile : Profile
    {
        /// <summary>
        /// Inits an instance of <see cref="ExternalInstanceProfile"/>.
        /// </summary>
        public ExternalInstanceProfile()
        {
            // Only two member pairs are configured by hand, Url to RESTURL and Username to Login,
            // in both directions. Every other member relies on AutoMapper's same-name matching.
            this.CreateMap<ExternalInstance, TableItgInstance>()
               .ForMember(d => d.RESTURL, o => o.MapFrom(s => s.Url))
               .ForMember(d => d.Login, o => o.MapFrom(s => s.Username));

            this.CreateMap<TableItgInstance, ExternalInstance>()
               .ForMember(d => d.Url, o => o.MapFrom(s => s.RESTURL))
               .ForMember(d => d.Username, o => o.MapFrom(s => s.Login));
        }
    }
}
