/*
 * Declares the maps: a signup post becomes account and trial entities, and results become
 * responses.
 */
using AutoMapper;

using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Service.Entity.Mapping
{
    public class TrialSignupProfile: Profile
    {
        public TrialSignupProfile()
        {
            CreateMap<RequestTrialSignupPost, AccountInfo>();
            CreateMap<RequestTrialSignupPost, TrialInfo>()
                .ForMember(dest => dest.AccInfo, opt => opt.MapFrom(src => src));

            CreateMap<ExistingTrialInfo, ResponseExistingTrialInfo>();
            CreateMap<SignupResult, ResponseTrialSignup>();
        }
    }
}
