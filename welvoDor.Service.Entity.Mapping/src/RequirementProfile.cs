/*
 * Converts in both directions between the domain Requirement and the FunctionalSpec data object,
 * using AutoMapper maps registered in one profile. Outgoing, the requirement Id is written to both
 * FunctionalSpecId and FunctSpecId, and IsActive becomes a "Y"/"N" flag. Incoming, the Id is taken
 * from whichever id field is nonzero and the flag is turned back into a bool. The many ignored
 * members are left at their default or existing destination values.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using welvoDor.Service.Entity.Mapping.Utils;

namespace welvoDor.Service.Entity.Mapping
{
    /// <summary>
    /// The maps only take effect once this profile is added to an AutoMapper configuration.
    /// </summary>
    public class RequirementProfile : Profile
    {
        /// <summary>
        /// Reading back, FunctionalSpecId wins when nonzero, else FunctSpecId: FunctionalSpecId 0
        /// with FunctSpecId 42 gives Id 42, and both zero gives 0. IsActive compares the lowercased
        /// text with "y", so "Y" or "y" gives true and any other value gives false.
        /// </summary>
        public RequirementProfile()
        {
            // Filling both id fields from Id means either field name carries the value. IsActive
            // true maps to "Y" and false to "N", matching what the reverse map reads.
            CreateMap<Requirement, DataObjects.FunctionalSpec>()
                 .ForMember(x => x.FunctionalSpecId, o => { o.MapFrom(s => s.Id); })
                 .ForMember(x => x.FunctSpecId, o => { o.MapFrom(s => s.Id); }) //Some of the SPs call this field differently
                 .ForMember(x => x.ProjId, o => { o.MapFrom(s => s.ProjectId); })
                 .ForMember(x => x.CustomFields, o => o.Ignore())
                 .ForMember(x => x.CustomFieldNames, o => o.Ignore())
                 .ForMember(x => x.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                 .IgnoreCustomFieldName<Requirement, DataObjects.FunctionalSpec>()
                 ;

            //Currently CreateFunctionalSpec returns FunctionalSpec with just the ID filled in and not the other SP's etc
            //4/11/2014, GetFunctionalSpec and FindAllFunctionalSpecs don't seem to have any of NbrLinked or Opened set
            CreateMap<DataObjects.FunctionalSpec, Requirement>()
                .ForMember(x => x.Id, o => { o.MapFrom(s => s.FunctionalSpecId != 0 ? s.FunctionalSpecId : s.FunctSpecId != 0 ? s.FunctSpecId : 0); }) //Some of the SPs call this field differently
                .ForMember(x => x.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(d => d.NbrLinkedProjectTasks, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestConfigurations, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedContacts, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedBugs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedReleases, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTestSets, o => { o.Ignore(); })
                .ForMember(d => d.NbrLinkedTests, o => { o.Ignore(); })
                .ForMember(x => x.OpenedByName, o => { o.Ignore(); })
                .ForMember(x => x.OpenedByEmail, o => { o.Ignore(); })
                .ForMember(x => x.OpenedByCompany, o => { o.Ignore(); })
                .ForMember(x => x.NbrFilesNotSecured, o => { o.Ignore(); })
                .ForMember(x => x.NbrEscalations, o => { o.Ignore(); })
                .ForMember(x => x.DateLastEscalated, o => { o.Ignore(); })
                .ForMember(x => x.LastEscalationRuleId, o => { o.Ignore(); })
                .ForMember(x => x.LastEscalationRule, o => { o.Ignore(); })
                .ForMember(x => x.ActionId, o => { o.Ignore(); })
                .ForMember(x => x.DateOpened, o => { o.Ignore(); })
                .ForMember(d => d.DateUpdated, o => { o.Ignore(); })
                .ForMember(d => d.DateCreated, o => { o.Ignore(); })
                .ForMember(d => d.UpdateUserId, o => { o.Ignore(); })
                .ForMember(x => x.CreateUserId, o => { o.Ignore(); })
                .ForMember(x => x.CustomFields, o => { o.Ignore(); })
                .ForMember(x => x.CustomValues, o => { o.Ignore(); })
                .ForMember(x => x.IntegrationKeys, o => { o.Ignore(); })
                .ForMember(x => x.SynchedIds, o => { o.Ignore(); })
                .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
                .ForMember(x => x.IsActive, o => { o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false); })
                ;
        }
    }
}
