/*
 * Configures AutoMapper to copy patch and put requests onto a TestRunItem. The run-by user and
 * host ids are copied only when the request supplies them, and a supplied zero clears the id to
 * null.
 */
using AutoMapper;
using AlmeVia.Service.Entity.Common.RequestResult;
using AlmeVia.Service.Entity.Models.UI;
using AlmeVia.Service.Entity.TestRunItems;
using ZALNETIA.Common.Domain;

namespace AlmeVia.Service.Entity.Mapping
{
    public class TestRunItemProfile : Profile
    {
        public TestRunItemProfile()
        {
            CreateMap<RequestTestRunItemPatch, TestRunItem>()
                .ForMember(t => t.RunByUserId, o =>
                {
                    // When the request value is null, the condition skips this member, so the
                    // target keeps its current id.
                    o.Condition(s => s.RunByUserId.HasValue);
                    // For example, 0 becomes null and 7 stays 7.
                    o.MapFrom(s => s.RunByUserId == 0 ? null : s.RunByUserId);
                })
                .ForMember(t => t.RunByHostId, o =>
                {
                    o.Condition(s => s.RunByHostId.HasValue);
                    o.MapFrom(s => s.RunByHostId == 0 ? null : s.RunByHostId);
                });

            // Put requests follow the same id rules as patch requests.
            CreateMap<RequestTestRunItemPut, TestRunItem>()
                .ForMember(t => t.RunByUserId, o =>
                {
                    o.Condition(s => s.RunByUserId.HasValue);
                    o.MapFrom(s => s.RunByUserId == 0 ? null : s.RunByUserId);
                })
                .ForMember(t => t.RunByHostId, o =>
                {
                    o.Condition(s => s.RunByHostId.HasValue);
                    o.MapFrom(s => s.RunByHostId == 0 ? null : s.RunByHostId);
                });
        }
    }
}
