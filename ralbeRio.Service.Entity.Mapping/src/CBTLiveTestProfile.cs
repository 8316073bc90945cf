/*
 * Registers an AutoMapper map from LiveTest to CBTLiveTestResponse, filling the launch link by
 * placing the test's Id into a fixed URL.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.CBTParams;
using ralbeRio.Service.Entity.UI.CBTLiveTest;

namespace ralbeRio.Service.Entity.Mapping
{
    public class CBTLiveTestProfile : Profile
    {
        /// <summary>
        /// AutoMapper reads the maps declared here when this profile is added to a mapper
        /// configuration.
        /// </summary>
        public CBTLiveTestProfile()
        {
            // Only LaunchLiveTestUrl is configured; other members map by name. Id 42 yields
            // ".../livetests/run/42?custom-toolbar=zalnetia".
            CreateMap<LiveTest, CBTLiveTestResponse>()
                .ForMember(o => o.LaunchLiveTestUrl,
                       o => o.MapFrom(x => string.Format(@"https://app.crossbrowsertesting.com/livetests/run/{0}?custom-toolbar=zalnetia", x.Id)));
        }
    }
}
