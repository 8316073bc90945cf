/*
 * Maps test configurations in both directions between the domain TestConfiguration and
 * DataObjects.TestConfiguration. Each direction renames the id, project id and title members. The
 * boolean IsActive flag is stored as a "Y"/"N" string on the data object. Custom fields are not
 * copied in either direction. On the way back, the linked counts and other domain-only members are
 * left out of the mapping.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Mapping.Utils;
using DataObjects = welvoDor.Service.Entity.DataObjects;
using DataObjectTypes = welvoDor.Service.Entity.Common.DTO.Types;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper picks up the map definitions made in this profile's constructor.
    /// </summary>
    public class TestConfigurationProfile : Profile
    {
        public TestConfigurationProfile()
        {
            // Outbound map, which is passed through MapCustoms.IgnoreCustomFieldName: IsActive
            // true becomes "Y" and false becomes "N".
            MapCustoms.IgnoreCustomFieldName<TestConfiguration, DataObjects.TestConfiguration>(
               CreateMap<TestConfiguration, DataObjects.TestConfiguration>()
              .ForMember(x => x.ConfigId, o => o.MapFrom(s => s.Id))
               .ForMember(x => x.ProjId, o => o.MapFrom(s => s.ProjectId))
               .ForMember(x => x.ConfigurationName, o => o.MapFrom(s => s.Title))
               .ForMember(x => x.IsActive, o => o.MapFrom(s => ((s.IsActive) ? "Y" : "N")))
               .ForMember((d) => d.CustomFields, o => o.Ignore())
               .ForMember((d) => d.CustomFieldNames, o => o.Ignore()));
            // Inbound map: IsActive is lowercased before it is compared, so "Y" and "y" both give
            // true, while "N" or any other text gives false.
            CreateMap<DataObjects.TestConfiguration, TestConfiguration>()
                .ForMember(x => x.Id, o => o.MapFrom(s => s.ConfigId))
                .ForMember(x => x.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(x => x.Title, o => o.MapFrom(s => s.ConfigurationName))
                .ForMember(x => x.IsActive, o => o.MapFrom(s => (s.IsActive.ToLower() == "y" ? true : false)))
                .ForMember((d) => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedTests, o => o.Ignore())
                .ForMember((d) => d.NbrLinkedTestHosts, o => o.Ignore())
                .ForMember((x) => x.OriginalId, o => o.Ignore())
                .ForMember((x) => x.ImportId, o => o.Ignore())
                .ForMember((d) => d.CustomFields, o => o.Ignore())
                .ForMember((d) => d.CustomValues, o => o.Ignore())
                .ForMember((d) => d.IsCBT, o => o.Ignore())
                .ForMember((d) => d.OperatingSystem, o => o.Ignore())
                .ForMember((d) => d.Browser, o => o.Ignore())
                .ForMember((d) => d.Resolution, o => o.Ignore())
                .ForMember((d) => d.FolderIsActive, o => o.Ignore());
        }
    }
}
