using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Defines the mapping between ApiKey entities and TableAPIKey.
    /// </summary>
    public class ApiKeyProfile : Profile
    {
        /// <summary>
        /// Both directions rely on matching member names with no custom rules, so a renamed
        /// property on either side stops being copied.
        /// </summary>
        public ApiKeyProfile()
        {
            CreateMap<TableAPIKey, ApiKey>();
            CreateMap<ApiKey, TableAPIKey>();
        }
    }
}
