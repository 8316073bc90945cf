/*
 * Defines AutoMapper rules between the security-domain person entities and the person request and
 * response types. Outbound maps build name-only, full and department person responses from a
 * Person or DeptPerson. Inbound maps turn a patch request into a partial update that copies only
 * the members the caller supplied, and a post request into a new entity. Each DeptPerson map
 * inherits its Person map through IncludeBase, so a rule added to a Person map also applies to the
 * derived type.
 */
using AutoMapper;

using ralbeRio.Service.Entity.Mapping.Utils;
using ralbeRio.Service.Entity.UI.Person;
using ralbeRio.Service.Entity.UI.Person.DeptPerson;

using entity = ZALNETIA.Common.Domain.Security;
namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// A Profile only declares maps: AutoMapper reads the CreateMap calls in the constructor when
    /// the profile is added to a mapper configuration, so every rule has to be registered there.
    /// </summary>
    public class PersonProfile : Profile
    {

        /// <summary>
        /// For configuration validation to pass, each destination member needs a same-named source
        /// member, a custom rule or an Ignore, which is why the Ignore lists below are long.
        /// </summary>
        public PersonProfile()
        {
            //% need to map singles to the entity so that maps to the booked singles does not fail.
            CreateMap<ZALNETIA.Common.Domain.Security.Person, PersonNameResponseSingle>();
            // With IncludeBase, a DeptPerson mapped to PersonNameResponseSingle uses the Person
            // rules, so a member rule added to the Person map carries over without being repeated.
            CreateMap<ZALNETIA.Common.Domain.Security.DeptPerson, PersonNameResponseSingle>()
                .IncludeBase<ZALNETIA.Common.Domain.Security.Person, PersonNameResponseSingle>();
            // The security group members and the Nbr counts are not read from the entity. They
            // keep their default (null or zero) after mapping, so anything that needs them must
            // set them afterwards.
            CreateMap<ZALNETIA.Common.Domain.Security.Person, PersonResponseBase>()
                .ForMember(d => d.SecurityGroupId, o => o.Ignore())
                .ForMember(d => d.SecurityGroupName, o => o.Ignore())
                .ForMember(d => d.NbrAddresses, o => o.Ignore())
                .ForMember(d => d.NbrVariables, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore());

            // The single response adds no rules of its own and takes every Ignore from
            // PersonResponseBase.
            CreateMap<ZALNETIA.Common.Domain.Security.Person, PersonResponseSingle>()
                .IncludeBase<ZALNETIA.Common.Domain.Security.Person, PersonResponseBase >();


            #region dept person
            // Password in the response always holds the constant asterisk string, whatever the
            // entity stores, so the stored value is never copied out. All other members follow the
            // PersonResponseBase rules.
            CreateMap<ZALNETIA.Common.Domain.Security.DeptPerson, DeptPersonResponseSingle>()
                .ForMember(d => d.Password, o => o.MapFrom(s => "******"))
                .IncludeBase<ZALNETIA.Common.Domain.Security.Person, PersonResponseBase >();

            #region Request Mapping.

            // Each Condition tests the request member for null before assigning it, so mapping
            // onto an already loaded entity changes only the supplied fields. For example, a patch
            // with Email set and FirstName null updates Email and keeps the stored FirstName. The
            // ignored administrative, logon and audit members are never written by a patch. The
            // PatchCustomsToDomain extension is chained last, onto this same map.
            CreateMap<DeptPersonPatchRequest, entity.Person>()
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActive != null))
                .ForMember(d => d.Password, o => o.Condition(s => s.Password != null))
                .ForMember(d => d.FirstName, o => o.Condition(s => s.FirstName != null))
                .ForMember(d => d.Mi, o => o.Condition(s => s.MI != null))
                .ForMember(d => d.LastName, o => o.Condition(s => s.LastName != null))
                .ForMember(d => d.HomePhone, o => o.Condition(s => s.HomePhone != null))
                .ForMember(d => d.WorkPhone, o => o.Condition(s => s.WorkPhone != null))
                .ForMember(d => d.CellPhone, o => o.Condition(s => s.CellPhone != null))
                .ForMember(d => d.OtherPhone, o => o.Condition(s => s.OtherPhone != null))
                .ForMember(d => d.Pager, o => o.Condition(s => s.Pager != null))
                .ForMember(d => d.Fax, o => o.Condition(s => s.Fax != null))
                .ForMember(d => d.Title, o => o.Condition(s => s.Title != null))
                .ForMember(d => d.Email, o => o.Condition(s => s.Email != null))
                .ForMember(d => d.IsSecurityAdmin, o => o.Condition(s => s.IsSecurityAdmin != null))
                .ForMember(d => d.IsActive, o => o.Condition(s => s.IsActive != null))
                .ForMember(d => d.TimeZoneCode, o => o.Condition(s => s.TimeZoneCode != null))
                    .ForMember(d => d.CompanyName, o => o.Ignore())
                    .ForMember(d => d.Grouping, o => o.Ignore())
                    .ForMember(d => d.SubGrouping, o => o.Ignore())
                    .ForMember(d => d.Email2, o => o.Ignore())
                    .ForMember(d => d.WebSite, o => o.Ignore())
                    .ForMember(d => d.WebSite2, o => o.Ignore())
                    .ForMember(d => d.IsLoggedOn, o => o.Ignore())
                    .ForMember(d => d.DateFirstLogon, o => o.Ignore())
                    .ForMember(d => d.DateLastLogon, o => o.Ignore())
                    .ForMember(d => d.NbrTimesLogon, o => o.Ignore())
                    .ForMember(d => d.Newsletters, o => o.Ignore())
                    .ForMember(d => d.ContactPerson, o => o.Ignore())
                    .ForMember(d => d.SpouseName, o => o.Ignore())
                    .ForMember(d => d.DateOfAnniv, o => o.Ignore())
                    .ForMember(d => d.IsSelected, o => o.Ignore()) //% do not map to selected.
                    .ForMember(d => d.Comments, o => o.Ignore()) //% do not map to comments.
                            .ForMember(d => d.Discount, o => o.Ignore())
                            .ForMember(d => d.PrimaryDeptId, o => o.Ignore())
                            .ForMember(d => d.LogonAttempts, o => o.Ignore())
                            .ForMember(d => d.IsADAccount, o => o.Ignore())
                            .ForMember(d => d.ADSearchValue, o => o.Ignore())
                            .ForMember(d => d.GlobalID, o => o.Ignore())
                            .ForMember(d => d.DeptId, o => o.Ignore())
                            .ForMember(d => d.UpdateUserId, o => o.Ignore())
                            .ForMember(d => d.UserName, o => o.Ignore())
                            .ForMember(d => d.PersonName, o => o.Ignore())
                            .ForMember(d => d.DateCreated, o => o.Ignore())
                            .ForMember(d => d.DateUpdated, o => o.Ignore())
                            .ForMember(d => d.ImportId, o => o.Ignore())
                            .ForMember(d => d.LastLogonAttempt, o => o.Ignore())
                            .ForMember(d => d.CustomValues, o => o.Ignore())
                    .PatchCustomsToDomain<DeptPersonPatchRequest, ZALNETIA.Common.Domain.Security.Person>()
                            ;


            // Patching a DeptPerson reuses every condition and ignore from the Person patch map,
            // so a new patchable field only needs to be added once, above.
            CreateMap<DeptPersonPatchRequest, entity.DeptPerson>()
                 .IncludeBase<DeptPersonPatchRequest, entity.Person>();


            // Any member not listed here is copied by name. Id, DeptId, the audit members and the
            // logon members are ignored, so a new entity keeps their defaults and the caller must
            // fill them. For example, Id stays at its default value instead of taking anything
            // from the request.
            CreateMap<DeptPersonPostRequest, entity.Person>()
                    .ForMember(d => d.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin))

                    .ForMember(d => d.Id, o => o.Ignore())
                    .ForMember(d => d.DeptId, o => o.Ignore())
                    .ForMember(d => d.UpdateUserId, o => o.Ignore())
                    .ForMember(d => d.UserName, o => o.Ignore())
                    .ForMember(d => d.PersonName, o => o.Ignore())
                    .ForMember(d => d.DateCreated, o => o.Ignore())
                    .ForMember(d => d.DateUpdated, o => o.Ignore())
                    .ForMember(d => d.ImportId, o => o.Ignore())
                    .ForMember(d => d.LastLogonAttempt, o => o.Ignore())
                    .ForMember(d => d.CompanyName, o => o.Ignore())
                    .ForMember(d => d.Grouping, o => o.Ignore())
                    .ForMember(d => d.SubGrouping, o => o.Ignore())
                    .ForMember(d => d.Email2, o => o.Ignore())
                    .ForMember(d => d.WebSite, o => o.Ignore())
                    .ForMember(d => d.WebSite2, o => o.Ignore())
                    .ForMember(d => d.IsLoggedOn, o => o.Ignore())
                    .ForMember(d => d.IsActive, o => o.Ignore()) //% patch will set this value.
                    .ForMember(d => d.DateFirstLogon, o => o.Ignore())
                    .ForMember(d => d.DateLastLogon, o => o.Ignore())
                    .ForMember(d => d.NbrTimesLogon, o => o.Ignore())
                    .ForMember(d => d.Newsletters, o => o.Ignore())
                    .ForMember(d => d.ContactPerson, o => o.Ignore())
                    .ForMember(d => d.SpouseName, o => o.Ignore())
                    .ForMember(d => d.DateOfAnniv, o => o.Ignore())
                    .ForMember(d => d.IsSelected, o => o.Ignore())
                    .ForMember(d => d.Discount, o => o.Ignore())
                    .ForMember(d => d.PrimaryDeptId, o => o.Ignore())
                    .ForMember(d => d.LogonAttempts, o => o.Ignore())
                    .ForMember(d => d.IsADAccount, o => o.Ignore())
                    .ForMember(d => d.ADSearchValue, o => o.Ignore())
                    .ForMember(d => d.GlobalID, o => o.Ignore())
                    .ForMember(d => d.CustomValues, o => o.Ignore());
            // Like the patch maps, the DeptPerson post map inherits all of the Person post rules,
            // so both destinations get the same set of copied and ignored members.
            CreateMap<DeptPersonPostRequest, entity.DeptPerson>()
                 .IncludeBase<DeptPersonPostRequest, entity.Person>();
            #endregion

            #endregion
        }
    }
}
