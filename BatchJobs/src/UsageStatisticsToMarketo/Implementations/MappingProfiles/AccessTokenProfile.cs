/*
 * Maps a Marketo token response to a cached access token and turns its relative lifetime into an
 * absolute expiry time.
 */
using AutoMapper;
using BatchJobs.UsageStatisticsToMarketo.Interfaces;
using BatchJobs.UsageStatisticsToMarketo.Interfaces.ResponseDTO;
using System;

namespace BatchJobs.UsageStatisticsToMarketo.Implementations.MappingProfiles
{
	public class AccessTokenProfile : Profile
	{
		public AccessTokenProfile()
		{
			CreateMap<TokenResponse, MarketoAccessToken>()
				.ForMember(d => d.TokenExpire, o =>
				                               {
					                               // The expiry is taken at mapping time in local time.
					                               // For example, an ExpiresIn of 3600 gives a time one
					                               // hour after the mapping runs.
					                               o.MapFrom(response => DateTime.Now.AddSeconds(response.ExpiresIn));
				                               });
		}
	}
}
