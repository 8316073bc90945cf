/*
 * Registers AutoMapper maps in both directions between the domain TestSetItem and the data-object
 * TestSetItem. The forward map turns flags into "Y"/"N" strings, stores nulls as sentinels and
 * renames the key members. The reverse map undoes that, leaves many domain-only members unmapped,
 * and passes its whole configuration through MapCustoms.IgnoreCustomField.
 */
using AutoMapper;
using welvoDor.Service.Entity.Mapping.Utils;
using ZALNETIA.Common.Domain;

namespace welvoDor.Service.Entity.Mapping
{
    public class TestSetItemProfile : Profile
    {
        public TestSetItemProfile()
        {
            // A null DateLastEscalated is stored as DateTime.MinValue and a null
            // LastEscalationRuleId as 0, so the data object never holds nulls for these two. For
            // example, IsActive true with no escalation gives "Y", MinValue and 0.
            CreateMap<TestSetItem, welvoDor.Service.Entity.DataObjects.TestSetItem>()
                .ForMember(x => x.IsActive, o => { o.MapFrom(s => s.IsActive ? "Y" : "N"); })
                .ForMember(x => x.TestIsActive, o => { o.MapFrom(s => s.TestIsActive ? "Y" : "N"); })
                .ForMember(x => x.IsStoppedOnFail, o => { o.MapFrom(s => s.IsStoppedOnFail ? "Y" : "N"); })
                .ForMember(x => x.DateLastEscalated, o => { o.MapFrom(s => s.DateLastEscalated ?? System.DateTime.MinValue); })
                .ForMember(x => x.LastEscalationRuleId, o => { o.MapFrom(s => s.LastEscalationRuleId ?? 0); })
                .ForMember(x => x.TestSetItemId, o => { o.MapFrom(s => s.Id); })
                .ForMember(x => x.ProjId, o => { o.MapFrom(s => s.ProjectId); });
            // The sentinels turn back into nulls, so a stored rule id of 0 or a date equal to
            // MinValue comes back as null. Flags are compared after ToLower, so "Y" or "y" gives
            // true and any other string gives false; the strings must not be null. Ignored members
            // are not filled from the data object.
            MapCustoms.IgnoreCustomField<welvoDor.Service.Entity.DataObjects.TestSetItem, TestSetItem>(
                CreateMap<welvoDor.Service.Entity.DataObjects.TestSetItem, TestSetItem>()
                .ForMember(x => x.DateLastEscalated, o => { o.MapFrom(s => s.DateLastEscalated == System.DateTime.MinValue ? (System.DateTime?) null : s.DateLastEscalated); })
                .ForMember(x => x.LastEscalationRuleId, o => { o.MapFrom(s => s.LastEscalationRuleId == 0 ? (int?)null : s.LastEscalationRuleId); })
                .ForMember(x => x.Id, o => { o.MapFrom(s => s.TestSetItemId); })
                .ForMember(x => x.ProjectId, o => { o.MapFrom(s => s.ProjId); })
                .ForMember(x => x.IsActive, o => { o.MapFrom(s => s.IsActive.ToLower() == "y" ? true : false); })
                .ForMember(x => x.TestIsActive, o => { o.MapFrom(s => s.TestIsActive.ToLower() == "y" ? true : false); })
                .ForMember(x => x.IsStoppedOnFail, o => { o.MapFrom(s => s.IsStoppedOnFail.ToLower() == "y" ? true : false); })
                .ForMember(x => x.TestAssigneeUserId, o => { o.Ignore(); })
                .ForMember(x => x.IsTokenized, o => { o.Ignore(); })
                .ForMember(x => x.TokenFileTitle, o => { o.Ignore(); })
                .ForMember(x => x.TestTokens, o => { o.Ignore(); })
                .ForMember(x => x.AllowEdit, o => { o.Ignore(); })
                .ForMember(x => x.DefaultHostName, o => { o.Ignore(); })
                .ForMember(x => x.IsAutomated, o => { o.Ignore(); })
                .ForMember(x => x.HostId, o => { o.Ignore(); })
                .ForMember(x => x.IterationCnt, o => { o.Ignore(); })
                .ForMember(x => x.LastRunReleaseName, o => { o.Ignore(); })
                .ForMember(x => x.LastRunTestConfigName, o => { o.Ignore(); })
                .ForMember(x => x.CustomValues, o => { o.Ignore(); })
                .ForMember(x => x.TestSetItemParams, o => { o.Ignore(); })
                .ForMember(d => d.FolderIsActive, o => { o.Ignore(); })
            );
        }
    }
}
