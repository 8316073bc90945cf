/*
 * Registers two-way AutoMapper conversions between the external IdpUser shape and the domain User.
 * They pair snake_case fields with their PascalCase counterparts, and guid with UserId.
 */
using System.Runtime.InteropServices;
using AutoMapper;
using Lorbevel.IdpConnect.DomainModel;

namespace Lorbevel.IdpConnect.DataAccess.IDP
{
    [ComVisible(false)]
    public class UserMapping : Profile
    {
        public UserMapping()
        {
            // User is built through its constructor with the email, so the email is set at
            // construction rather than by a member map.
            CreateMap<IdpUser, User>()
                .ConstructUsing(iu => new User(iu.email))
                .ForMember(m => m.UserId, a => a.MapFrom(t => t.guid))
                .ForMember(m => m.FirstName, a => a.MapFrom(t => t.first_name))
                .ForMember(m => m.LastName, a => a.MapFrom(t => t.last_name))
                .ForMember(m => m.MiddleName, a => a.MapFrom(t => t.middle_name))
                .ForMember(m => m.HomePhone, a => a.MapFrom(t => t.home_phone))
                .ForMember(m => m.WorkPhone, a => a.MapFrom(t => t.work_phone))
                .ForMember(m => m.CellPhone, a => a.MapFrom(t => t.cell_phone))
                .ForMember(m => m.Active, a => a.MapFrom(t => t.is_active))
                .ForMember(m => m.Password, a =>
                {
                    // When the Condition fails AutoMapper skips the member, so a user whose
                    // password was never changed through SetPassword leaves User.Password as the
                    // constructed User holds it.
                    a.Condition(iu => iu.IsPasswordDirty);
                    a.MapFrom(iu => iu.password);
                });
            // DoNotValidate only exempts the source Password from configuration validation; it
            // adds no password mapping.
            CreateMap<User, IdpUser>()
                .ForMember(m => m.is_active, a => a.MapFrom(t => t.Active))
                .ForMember(m => m.first_name, a => a.MapFrom(t => t.FirstName))
                .ForMember(m => m.last_name, a => a.MapFrom(t => t.LastName))
                .ForSourceMember(m => m.Password, e => e.DoNotValidate())
                .ForMember(m => m.guid, a => a.MapFrom(t => t.UserId))
                .ForMember(m => m.middle_name, a => a.MapFrom(t => t.MiddleName))
                .ForMember(m => m.home_phone, a => a.MapFrom(t => t.HomePhone))
                .ForMember(m => m.work_phone, a => a.MapFrom(t => t.WorkPhone))
                .ForMember(m => m.cell_phone, a => a.MapFrom(t => t.CellPhone));
        }
    }
}
