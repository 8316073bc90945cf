/*
 * Maps stored token rows to Token and back; when writing a row, Id is skipped so the row keeps its
 * own key.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TokenProfile : Profile
    {
        public TokenProfile()
        {
            CreateMap<TableToken, Token>();
            CreateMap<Token, TableToken>()
                .ForMember(d => d.Id, o => o.Ignore());
        }
    }
}
