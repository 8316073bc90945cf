/*
 * Configures AutoMapper conversions between the user request and response types and the Person
 * entity: Person is built from ResponseSingleUser, RequestUserPost, RequestUserPut and
 * RequestUserPatch, and one map turns a Person back into ResponseSingleUser. The first two maps
 * list the Person members to skip and let AutoMapper fill the rest by matching names, while the
 * Put and Patch maps name the members they write and ignore all others. Put copies its members
 * unconditionally, whereas Patch writes each member only when the request's matching HasValue flag
 * is true. Mi, SpouseName and UserName are paired with MiddleName, RemoteUserId and UpdateUserName
 * in both directions, so those three values land in the same members after a round trip.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using AlmeVia.Service.Entity.Users;

namespace AlmeVia.Service.Entity.Mapping
{
    /// <summary>
    /// As an AutoMapper Profile the class holds only configuration; the maps take effect once the
    /// profile is added to a mapper configuration, and the mapper created from that configuration
    /// performs the conversions.
    /// </summary>
    public class PersonProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one direction only, so the Person to ResponseSingleUser
        /// map at the end is declared separately from the first map, and a pairing changed in one
        /// must be changed in the other to stay matched. An Ignore entry leaves that Person member
        /// at whatever the destination already holds, or at its default for a new object, and keeps
        /// it from being reported as unmapped if the configuration is validated. In the Post map
        /// PrimaryDeptId takes DeptId, and because Person.DeptId is not ignored there, AutoMapper
        /// also fills it by name from the same source member.
        /// </summary>
        public PersonProfile()
        {
            // ResponseSingleUser => Person
            CreateMap<ResponseSingleUser, Person>()
              .ForMember(d => d.Mi, o => o.MapFrom(s => s.MiddleName))
              .ForMember(d => d.SpouseName, o => o.MapFrom(s => s.RemoteUserId))
              .ForMember(d => d.UserName, o => o.MapFrom(s => s.UpdateUserName))
              .ForMember(d => d.PersonName, o => o.Ignore())
              .ForMember(d => d.Password, o => o.Ignore())
              .ForMember(d => d.Email2, o => o.Ignore())
              .ForMember(d => d.WebSite2, o => o.Ignore())
              .ForMember(d => d.Newsletters, o => o.Ignore())
              .ForMember(d => d.ContactPerson, o => o.Ignore())
              .ForMember(d => d.DateOfAnniv, o => o.Ignore())
              .ForMember(d => d.IsSelected, o => o.Ignore())
              .ForMember(d => d.Discount, o => o.Ignore())
              .ForMember(d => d.LogonAttempts, o => o.Ignore())
              .ForMember(d => d.IsADAccount, o => o.Ignore())
              .ForMember(d => d.ADSearchValue, o => o.Ignore())
              .ForMember(d => d.GlobalID, o => o.Ignore())
              .ForMember(d => d.LastLogonAttempt, o => o.Ignore())
              .ForMember(d => d.DeptId, o => o.Ignore())
              .ForMember(d => d.CustomValues, o => o.Ignore())
              .ForMember(d => d.Custom1, o => o.Ignore())
              .ForMember(d => d.Custom2, o => o.Ignore())
              .ForMember(d => d.Custom3, o => o.Ignore())
              .ForMember(d => d.Custom4, o => o.Ignore())
              .ForMember(d => d.Custom5, o => o.Ignore())
              .ForMember(d => d.Custom6, o => o.Ignore())
              .ForMember(d => d.Custom7, o => o.Ignore())
              .ForMember(d => d.Custom8, o => o.Ignore())
              .ForMember(d => d.Custom9, o => o.Ignore())
              .ForMember(d => d.Custom10, o => o.Ignore())
              .ForMember(d => d.Custom11, o => o.Ignore())
              .ForMember(d => d.Custom12, o => o.Ignore())
              .ForMember(d => d.Custom13, o => o.Ignore())
              .ForMember(d => d.Custom14, o => o.Ignore())
              .ForMember(d => d.Custom15, o => o.Ignore())
              .ForMember(d => d.Custom16, o => o.Ignore())
              .ForMember(d => d.Custom17, o => o.Ignore())
              .ForMember(d => d.Custom18, o => o.Ignore())
              .ForMember(d => d.Custom19, o => o.Ignore())
              .ForMember(d => d.Custom20, o => o.Ignore())
              .ForMember(d => d.Custom21, o => o.Ignore())
              .ForMember(d => d.Custom22, o => o.Ignore())
              .ForMember(d => d.Custom23, o => o.Ignore())
              .ForMember(d => d.Custom24, o => o.Ignore())
              .ForMember(d => d.Custom25, o => o.Ignore())
              .ForMember(d => d.Custom26, o => o.Ignore())
              .ForMember(d => d.Custom27, o => o.Ignore())
              .ForMember(d => d.Custom28, o => o.Ignore())
              .ForMember(d => d.Custom29, o => o.Ignore())
              .ForMember(d => d.Custom30, o => o.Ignore())
              .ForMember(d => d.Custom31, o => o.Ignore())
              .ForMember(d => d.Custom32, o => o.Ignore())
              .ForMember(d => d.Custom33, o => o.Ignore())
              .ForMember(d => d.Custom34, o => o.Ignore())
              .ForMember(d => d.Custom35, o => o.Ignore())
              .ForMember(d => d.Custom36, o => o.Ignore())
              .ForMember(d => d.Custom37, o => o.Ignore())
              .ForMember(d => d.Custom38, o => o.Ignore())
              .ForMember(d => d.Custom39, o => o.Ignore())
              .ForMember(d => d.Custom40, o => o.Ignore())
              .ForMember(d => d.Custom41, o => o.Ignore())
              .ForMember(d => d.Custom42, o => o.Ignore())
              .ForMember(d => d.Custom43, o => o.Ignore())
              .ForMember(d => d.Custom44, o => o.Ignore())
              .ForMember(d => d.Custom45, o => o.Ignore())
              .ForMember(d => d.Custom46, o => o.Ignore())
              .ForMember(d => d.Custom47, o => o.Ignore())
              .ForMember(d => d.Custom48, o => o.Ignore())
              .ForMember(d => d.Custom49, o => o.Ignore())
              .ForMember(d => d.Custom50, o => o.Ignore())
              .ForMember(d => d.Custom51, o => o.Ignore())
              .ForMember(d => d.Custom52, o => o.Ignore())
              .ForMember(d => d.Custom53, o => o.Ignore())
              .ForMember(d => d.Custom54, o => o.Ignore())
              .ForMember(d => d.Custom55, o => o.Ignore())
              .ForMember(d => d.Custom56, o => o.Ignore())
              .ForMember(d => d.Custom57, o => o.Ignore())
              .ForMember(d => d.Custom58, o => o.Ignore())
              .ForMember(d => d.Custom59, o => o.Ignore())
              .ForMember(d => d.Custom60, o => o.Ignore())
              .ForMember(d => d.Custom61, o => o.Ignore())
              .ForMember(d => d.Custom62, o => o.Ignore())
              .ForMember(d => d.Custom63, o => o.Ignore())
              .ForMember(d => d.Custom64, o => o.Ignore())
              .ForMember(d => d.Custom65, o => o.Ignore())
              .ForMember(d => d.Custom66, o => o.Ignore())
              .ForMember(d => d.Custom67, o => o.Ignore())
              .ForMember(d => d.Custom68, o => o.Ignore())
              .ForMember(d => d.Custom69, o => o.Ignore())
              .ForMember(d => d.Custom70, o => o.Ignore())
              .ForMember(d => d.Custom71, o => o.Ignore())
              .ForMember(d => d.Custom72, o => o.Ignore())
              .ForMember(d => d.Custom73, o => o.Ignore())
              .ForMember(d => d.Custom74, o => o.Ignore())
              .ForMember(d => d.Custom75, o => o.Ignore())
              .ForMember(d => d.Custom76, o => o.Ignore())
              .ForMember(d => d.Custom77, o => o.Ignore())
              .ForMember(d => d.Custom78, o => o.Ignore())
              .ForMember(d => d.Custom79, o => o.Ignore())
              .ForMember(d => d.Custom80, o => o.Ignore())
              .ForMember(d => d.Custom81, o => o.Ignore())
              .ForMember(d => d.Custom82, o => o.Ignore())
              .ForMember(d => d.Custom83, o => o.Ignore())
              .ForMember(d => d.Custom84, o => o.Ignore())
              .ForMember(d => d.Custom85, o => o.Ignore())
              .ForMember(d => d.Custom86, o => o.Ignore())
              .ForMember(d => d.Custom87, o => o.Ignore())
              .ForMember(d => d.Custom88, o => o.Ignore())
              .ForMember(d => d.Custom89, o => o.Ignore())
              .ForMember(d => d.Custom90, o => o.Ignore());

            // RequestPerson => Person
            CreateMap<RequestUserPost, Person>()
              .ForMember(d => d.Id, o => o.Ignore()) // ID is automatically set by the DB
              .ForMember(d => d.Mi, o => o.MapFrom(s => s.MiddleName))
              .ForMember(d => d.Title, o => o.Ignore())
              .ForMember(d => d.PersonName, o => o.Ignore())
              .ForMember(d => d.PrimaryDeptId, o => o.MapFrom(s => s.DeptId))
              .ForMember(d => d.Password, o => o.Ignore())
              .ForMember(d => d.Email2, o => o.Ignore())
              .ForMember(d => d.WebSite2, o => o.Ignore())
              .ForMember(d => d.Newsletters, o => o.Ignore())
              .ForMember(d => d.ContactPerson, o => o.Ignore())
              .ForMember(d => d.Grouping, o => o.Ignore())
              .ForMember(d => d.SubGrouping, o => o.Ignore())
              .ForMember(d => d.Comments, o => o.Ignore())
              .ForMember(d => d.WebSite, o => o.Ignore())
              .ForMember(d => d.IsLoggedOn, o => o.Ignore())
              .ForMember(d => d.IsActive, o => o.Ignore())
              .ForMember(d => d.DateFirstLogon, o => o.Ignore())
              .ForMember(d => d.DateLastLogon, o => o.Ignore())
              .ForMember(d => d.NbrTimesLogon, o => o.Ignore())
              .ForMember(d => d.DateOfAnniv, o => o.Ignore())
              .ForMember(d => d.SpouseName, o => o.Ignore())
              .ForMember(d => d.IsSelected, o => o.Ignore())
              .ForMember(d => d.Discount, o => o.Ignore())
              .ForMember(d => d.UpdateUserId, o => o.Ignore())
              .ForMember(d => d.UserName, o => o.Ignore())
              .ForMember(d => d.DateCreated, o => o.Ignore())
              .ForMember(d => d.DateUpdated, o => o.Ignore())
              .ForMember(d => d.ImportId, o => o.Ignore())
              .ForMember(d => d.LogonAttempts, o => o.Ignore())
              .ForMember(d => d.IsADAccount, o => o.Ignore())
              .ForMember(d => d.ADSearchValue, o => o.Ignore())
              .ForMember(d => d.GlobalID, o => o.Ignore())
              .ForMember(d => d.LastLogonAttempt, o => o.Ignore())
              .ForMember(d => d.CustomValues, o => o.Ignore())
              .ForMember(d => d.Custom1, o => o.Ignore())
              .ForMember(d => d.Custom2, o => o.Ignore())
              .ForMember(d => d.Custom3, o => o.Ignore())
              .ForMember(d => d.Custom4, o => o.Ignore())
              .ForMember(d => d.Custom5, o => o.Ignore())
              .ForMember(d => d.Custom6, o => o.Ignore())
              .ForMember(d => d.Custom7, o => o.Ignore())
              .ForMember(d => d.Custom8, o => o.Ignore())
              .ForMember(d => d.Custom9, o => o.Ignore())
              .ForMember(d => d.Custom10, o => o.Ignore())
              .ForMember(d => d.Custom11, o => o.Ignore())
              .ForMember(d => d.Custom12, o => o.Ignore())
              .ForMember(d => d.Custom13, o => o.Ignore())
              .ForMember(d => d.Custom14, o => o.Ignore())
              .ForMember(d => d.Custom15, o => o.Ignore())
              .ForMember(d => d.Custom16, o => o.Ignore())
              .ForMember(d => d.Custom17, o => o.Ignore())
              .ForMember(d => d.Custom18, o => o.Ignore())
              .ForMember(d => d.Custom19, o => o.Ignore())
              .ForMember(d => d.Custom20, o => o.Ignore())
              .ForMember(d => d.Custom21, o => o.Ignore())
              .ForMember(d => d.Custom22, o => o.Ignore())
              .ForMember(d => d.Custom23, o => o.Ignore())
              .ForMember(d => d.Custom24, o => o.Ignore())
              .ForMember(d => d.Custom25, o => o.Ignore())
              .ForMember(d => d.Custom26, o => o.Ignore())
              .ForMember(d => d.Custom27, o => o.Ignore())
              .ForMember(d => d.Custom28, o => o.Ignore())
              .ForMember(d => d.Custom29, o => o.Ignore())
              .ForMember(d => d.Custom30, o => o.Ignore())
              .ForMember(d => d.Custom31, o => o.Ignore())
              .ForMember(d => d.Custom32, o => o.Ignore())
              .ForMember(d => d.Custom33, o => o.Ignore())
              .ForMember(d => d.Custom34, o => o.Ignore())
              .ForMember(d => d.Custom35, o => o.Ignore())
              .ForMember(d => d.Custom36, o => o.Ignore())
              .ForMember(d => d.Custom37, o => o.Ignore())
              .ForMember(d => d.Custom38, o => o.Ignore())
              .ForMember(d => d.Custom39, o => o.Ignore())
              .ForMember(d => d.Custom40, o => o.Ignore())
              .ForMember(d => d.Custom41, o => o.Ignore())
              .ForMember(d => d.Custom42, o => o.Ignore())
              .ForMember(d => d.Custom43, o => o.Ignore())
              .ForMember(d => d.Custom44, o => o.Ignore())
              .ForMember(d => d.Custom45, o => o.Ignore())
              .ForMember(d => d.Custom46, o => o.Ignore())
              .ForMember(d => d.Custom47, o => o.Ignore())
              .ForMember(d => d.Custom48, o => o.Ignore())
              .ForMember(d => d.Custom49, o => o.Ignore())
              .ForMember(d => d.Custom50, o => o.Ignore())
              .ForMember(d => d.Custom51, o => o.Ignore())
              .ForMember(d => d.Custom52, o => o.Ignore())
              .ForMember(d => d.Custom53, o => o.Ignore())
              .ForMember(d => d.Custom54, o => o.Ignore())
              .ForMember(d => d.Custom55, o => o.Ignore())
              .ForMember(d => d.Custom56, o => o.Ignore())
              .ForMember(d => d.Custom57, o => o.Ignore())
              .ForMember(d => d.Custom58, o => o.Ignore())
              .ForMember(d => d.Custom59, o => o.Ignore())
              .ForMember(d => d.Custom60, o => o.Ignore())
              .ForMember(d => d.Custom61, o => o.Ignore())
              .ForMember(d => d.Custom62, o => o.Ignore())
              .ForMember(d => d.Custom63, o => o.Ignore())
              .ForMember(d => d.Custom64, o => o.Ignore())
              .ForMember(d => d.Custom65, o => o.Ignore())
              .ForMember(d => d.Custom66, o => o.Ignore())
              .ForMember(d => d.Custom67, o => o.Ignore())
              .ForMember(d => d.Custom68, o => o.Ignore())
              .ForMember(d => d.Custom69, o => o.Ignore())
              .ForMember(d => d.Custom70, o => o.Ignore())
              .ForMember(d => d.Custom71, o => o.Ignore())
              .ForMember(d => d.Custom72, o => o.Ignore())
              .ForMember(d => d.Custom73, o => o.Ignore())
              .ForMember(d => d.Custom74, o => o.Ignore())
              .ForMember(d => d.Custom75, o => o.Ignore())
              .ForMember(d => d.Custom76, o => o.Ignore())
              .ForMember(d => d.Custom77, o => o.Ignore())
              .ForMember(d => d.Custom78, o => o.Ignore())
              .ForMember(d => d.Custom79, o => o.Ignore())
              .ForMember(d => d.Custom80, o => o.Ignore())
              .ForMember(d => d.Custom81, o => o.Ignore())
              .ForMember(d => d.Custom82, o => o.Ignore())
              .ForMember(d => d.Custom83, o => o.Ignore())
              .ForMember(d => d.Custom84, o => o.Ignore())
              .ForMember(d => d.Custom85, o => o.Ignore())
              .ForMember(d => d.Custom86, o => o.Ignore())
              .ForMember(d => d.Custom87, o => o.Ignore())
              .ForMember(d => d.Custom88, o => o.Ignore())
              .ForMember(d => d.Custom89, o => o.Ignore())
              .ForMember(d => d.Custom90, o => o.Ignore());

            //RequestPersonPut => Person
            CreateMap<RequestUserPut, Person>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Mi, o => o.MapFrom(s => s.MiddleName))
                .ForMember(d => d.FirstName, o => o.MapFrom(s => s.FirstName))
                .ForMember(d => d.LastName, o => o.MapFrom(s => s.LastName))
                .ForMember(d => d.Email, o => o.MapFrom(s => s.Email))
                .ForMember(d => d.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin))
                .ForMember(d => d.Fax, o => o.MapFrom(s => s.Fax))
                .ForMember(d => d.CellPhone, o => o.MapFrom(s => s.CellPhone))
                .ForMember(d => d.HomePhone, o => o.MapFrom(s => s.HomePhone))
                .ForMember(d => d.OtherPhone, o => o.MapFrom(s => s.OtherPhone))
                .ForMember(d => d.Pager, o => o.MapFrom(s => s.Pager))
                .ForMember(d => d.TimeZoneCode, o => o.MapFrom(s => s.TimeZoneCode))
                .ForMember(d => d.WorkPhone, o => o.MapFrom(s => s.WorkPhone))
                .ForAllOtherMembers(o => o.Ignore());

            // RequestPersonPatch => Person
            CreateMap<RequestUserPatch, Person>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Mi, o => { 
                    // The Condition is checked before MapFrom is used. When MiddleNameHasValue is
                    // false, Mi is skipped entirely, so mapping the patch onto a loaded Person
                    // keeps its stored middle name, and mapping into a new Person leaves Mi at its
                    // default.
                    o.Condition(s => s.MiddleNameHasValue);
                    // When the flag is true the value is copied as it is, null included, so a
                    // patch with MiddleNameHasValue true and MiddleName null clears Mi rather than
                    // skipping it.
                    o.MapFrom(s => s.MiddleName);
                })
                .ForMember(d => d.FirstName, o => {
                    // Only the flag decides whether FirstName is written, not the value. With
                    // FirstNameHasValue true and FirstName "Ann", FirstName becomes "Ann". With
                    // FirstNameHasValue false and FirstName "Ann", the Person's FirstName is left
                    // untouched.
                    o.Condition(s => s.FirstNameHasValue);
                    o.MapFrom(s => s.FirstName);
                })
                .ForMember(d => d.LastName, o => {
                    o.Condition(s => s.LastNameHasValue);
                    o.MapFrom(s => s.LastName);
                })
                .ForMember(d => d.Email, o => {
                    // An empty Email sent with EmailHasValue true is written as the new Email,
                    // because the condition tests only the flag and never the content of the
                    // string.
                    o.Condition(s => s.EmailHasValue);
                    o.MapFrom(s => s.Email);
                })
                .ForMember(d => d.IsSecurityAdmin, o => {
                    // The flag separates a member that was not sent from one sent with its type's
                    // default. With IsSecurityAdminHasValue false the Person keeps its current
                    // setting. With the flag true, the request's IsSecurityAdmin is written even
                    // when it is the default value.
                    o.Condition(s => s.IsSecurityAdminHasValue);
                    o.MapFrom(s => s.IsSecurityAdmin);
                })
                .ForMember(d => d.Fax, o => {
                    o.Condition(s => s.FaxHasValue);
                    o.MapFrom(s => s.Fax);
                })
                .ForMember(d => d.CellPhone, o => {
                    o.Condition(s => s.CellPhoneHasValue);
                    o.MapFrom(s => s.CellPhone);
                })
                .ForMember(d => d.HomePhone, o => {
                    o.Condition(s => s.HomePhoneHasValue);
                    o.MapFrom(s => s.HomePhone);
                })
                .ForMember(d => d.OtherPhone, o => {
                    o.Condition(s => s.OtherPhoneHasValue);
                    o.MapFrom(s => s.OtherPhone);
                })
                .ForMember(d => d.Pager, o => {
                    o.Condition(s => s.PagerHasValue);
                    o.MapFrom(s => s.Pager);
                })
                .ForMember(d => d.TimeZoneCode, o => {
                    // Each of the thirteen conditional members is decided on its own, so one patch
                    // can change TimeZoneCode alone while every other named member keeps its
                    // stored value.
                    o.Condition(s => s.TimeZoneCodeHasValue);
                    o.MapFrom(s => s.TimeZoneCode);
                })
                .ForMember(d => d.WorkPhone, o => {
                    // The Put map writes WorkPhone and the eleven members before it, from Mi
                    // onward, with no flag, so a Put with a null phone clears it. This Patch map
                    // is the one that leaves members unchanged when they are absent.
                    o.Condition(s => s.WorkPhoneHasValue);
                    o.MapFrom(s => s.WorkPhone);
                })
                .ForMember(d => d.IsActive, o => {
                    // Among the three request maps only this one writes IsActive: the Post map
                    // ignores it explicitly and the Put map drops it through ForAllOtherMembers. A
                    // patch with IsActiveHasValue true is therefore the only request here that can
                    // change it.
                    o.Condition(s => s.IsActiveHasValue);
                    // Unlike these conditional members, Id is copied with no condition, so even a
                    // patch with every HasValue flag false still writes its Id onto the
                    // destination Person.
                    o.MapFrom(s => s.IsActive);
                })
                .ForAllOtherMembers(o => o.Ignore());

            // Person => ResponsePerson
            CreateMap<Person, ResponseSingleUser>()
              .ForMember(d => d.MiddleName, o => o.MapFrom(s => s.Mi))
              .ForMember(d => d.RemoteUserId, o => o.MapFrom(s => s.SpouseName))
              .ForMember(d => d.UpdateUserName, o => o.MapFrom(s => s.UserName));
        }
    }
}
