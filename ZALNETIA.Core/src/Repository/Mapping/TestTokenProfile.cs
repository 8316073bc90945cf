/*
 * Maps tokens both ways between TestToken and TableToken purely by matching member names.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class TestTokenProfile : Profile
    {
        public TestTokenProfile()
        {
            CreateMap<TestToken, TableToken>();
            CreateMap<TableToken, TestToken>();
        }
    }
}
