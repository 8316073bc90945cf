using AutoMapper;
using ZALNETIA.Core.Enums;
using ZALNETIA.Core.SimpleModels;
using ZALNETIA.Core.ViewModels;
using AlmeVia.OrmLite;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class TestSetItemProfile : Profile
    {
    }
}
