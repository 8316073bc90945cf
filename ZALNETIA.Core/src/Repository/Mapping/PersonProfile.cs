/*
 * Registers AutoMapper conversions, in both directions, between the domain Person and DeptPerson
 * and the ViewPersonsCurrProj, ViewPersonDept and ViewPerson view rows and the TablePerson table
 * row. On every pair, text flags become booleans going into Person, and booleans become "Y"/"N"
 * going out. A null PrimaryDeptId becomes 0 going in, and 0 becomes null going out, so the two are
 * treated as the same "no department". Members that the other side has no source for are marked
 * Ignore, which keeps AutoMapper's configuration validation from reporting them as unmapped. Each
 * DeptPerson map reuses a Person map through IncludeBase, so a rule changed on a Person map also
 * changes the DeptPerson result.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Repository.Entity.DbModels;
using System;

namespace ZALNETIA.Core.Repository.Mapping {

    /// <summary>
    /// All maps are declared in the constructor and take effect when this profile is added to a
    /// mapper configuration.
    /// </summary>
    public class PersonProfile : Profile {
        public PersonProfile() {
            // The view's UserId feeds Person.Id because the names differ. The four flags use ==,
            // which is case-sensitive, so "Y" gives true and "y", "N" or null give false.
            // IsADAccount uses a case-insensitive compare instead, so "y" also gives true there. A
            // null PrimaryDeptId becomes 0. CustomValues has no column, so it keeps whatever the
            // destination already had.
            CreateMap<ViewPersonsCurrProj, Person>()
                .ForMember(dest => dest.Id, o => o.MapFrom(s => s.UserId))
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin == "Y"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn == "Y"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected == "Y"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId ?? 0))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s=>string.Equals(s.IsADAccount, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(d => d.CustomValues, o => o.Ignore());
            // This is the reverse of the map above. Id goes back to UserId, and each flag is
            // written as "Y" or "N", never null. PrimaryDeptId 0 becomes null, and any other value
            // such as 7 stays 7. ProjId, DeptId and the Nbr count columns are ignored, so mapping
            // onto an existing view row leaves them unchanged, and a new row gets their defaults.
            CreateMap<Person, ViewPersonsCurrProj>()
                .ForMember(dest => dest.UserId, o => o.MapFrom(s => s.Id))
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin ? "Y" : "N"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn ? "Y" : "N"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected ? "Y" : "N"))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => s.IsADAccount ? "Y" : "N"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId == 0 ? null : (int?)s.PrimaryDeptId))
                .ForMember(d => d.ProjId, o => o.Ignore())
                .ForMember(d => d.NbrAddresses, o => o.Ignore())
                .ForMember(d => d.NbrVariables, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore());
            // These are the same flag and PrimaryDeptId rules as the ViewPersonsCurrProj map, but
            // without the Id rename, so Id and the remaining members, DeptId included, are matched
            // by name.
            CreateMap<ViewPersonDept, Person>()
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin == "Y"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn == "Y"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected == "Y"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId ?? 0))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => string.Equals(s.IsADAccount, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(d => d.CustomValues, o => o.Ignore());
            // IncludeBase copies every member rule of the ViewPersonDept-to-Person map into this
            // map. That requires the base map to exist and DeptPerson to derive from Person.
            // Without it, DeptPerson would get only name matching, so a "Y" flag would not become
            // true.
            CreateMap<ViewPersonDept, DeptPerson>()
                .IncludeBase<ViewPersonDept, Person>();
            // This writes Person back to ViewPersonDept with "Y"/"N" flags and 0 as null. The
            // count columns and DeptId are ignored, so they keep their destination values.
            CreateMap<Person, ViewPersonDept>()
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin ? "Y" : "N"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn ? "Y" : "N"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected ? "Y" : "N"))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => s.IsADAccount ? "Y" : "N"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId == 0 ? null : (int?)s.PrimaryDeptId))
                .ForMember(d => d.NbrAddresses, o => o.Ignore())
                .ForMember(d => d.NbrVariables, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore());
            // The derived map inherits all rules of the Person-to-ViewPersonDept map, including
            // the DeptId ignore. As a result, a DeptPerson mapped here writes no DeptId unless a
            // rule is added to this map.
            CreateMap<DeptPerson, ViewPersonDept>()
                .IncludeBase<Person, ViewPersonDept>();
            // Flags and PrimaryDeptId follow the same outbound rules as the other view maps. Only
            // the Nbr count columns are ignored here, and there is no Ignore for DeptId.
            CreateMap<Person, ViewPerson>()
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin ? "Y" : "N"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn ? "Y" : "N"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected ? "Y" : "N"))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => s.IsADAccount ? "Y" : "N"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId == 0 ? null : (int?)s.PrimaryDeptId))
                .ForMember(d => d.NbrAddresses, o => o.Ignore())
                .ForMember(d => d.NbrVariables, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NbrEvents, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore());
            // The inbound flag and PrimaryDeptId rules match the other view maps. Person.DeptId is
            // ignored here, while the ViewPersonDept map leaves it to name matching. CustomValues
            // is also ignored, so both keep their destination values.
            CreateMap<ViewPerson, Person>()
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin == "Y"))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn == "Y"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected == "Y"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId ?? 0))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => string.Equals(s.IsADAccount, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore());
            // This inherits the ViewPerson-to-Person rules, including the DeptId ignore, so a
            // DeptPerson built from ViewPerson gets no DeptId from the view.
            CreateMap<ViewPerson, DeptPerson>()
                .IncludeBase<ViewPerson, Person>();
            // Mi is mapped explicitly onto the table's MI column. Flags are written as "Y"/"N",
            // and PrimaryDeptId 0 is stored as null. FormatVersion has no Person source and is
            // ignored, so an existing row keeps its value.
            CreateMap<Person, TablePerson>()
                .ForMember(dest => dest.MI, o => o.MapFrom(s => s.Mi))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => s.IsLoggedOn ? "Y" : "N"))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => s.IsSecurityAdmin ? "Y" : "N"))
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => s.IsSelected ? "Y" : "N"))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => s.IsADAccount ? "Y" : "N"))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId == 0 ? null : (int?)s.PrimaryDeptId))
                .ForMember(d => d.FormatVersion, o => o.Ignore());
            // This inherits the Person-to-TablePerson rules, so a DeptPerson is written to the
            // table exactly as its Person part would be.
            CreateMap<DeptPerson, TablePerson>()
                .IncludeBase<Person, TablePerson>();
            // Unlike the view maps, every flag here is compared case-insensitively under the
            // current culture. For example, IsActive "y" gives true, while "N" or null give false.
            // A null PrimaryDeptId becomes 0. UserName, PersonName, DeptId and CustomValues get no
            // value from the row and keep what the destination had. Only Custom11 to Custom90 are
            // ignored, so any lower-numbered Custom members are still filled by name from the row.
            // Adding a Person member that the row lacks needs its own Ignore here, or validation
            // reports it as unmapped.
            CreateMap<TablePerson, Person>()
                .ForMember(dest => dest.Mi, o => o.MapFrom(s => s.MI))
                .ForMember(dest => dest.IsLoggedOn, o => o.MapFrom(s => string.Equals(s.IsLoggedOn, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(dest => dest.IsSecurityAdmin, o => o.MapFrom(s => string.Equals(s.IsSecurityAdmin, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(dest => dest.IsActive, o => o.MapFrom(s => string.Equals(s.IsActive, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(dest => dest.IsSelected, o => o.MapFrom(s => string.Equals(s.IsSelected, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(dest => dest.IsADAccount, o => o.MapFrom(s => string.Equals(s.IsADAccount, "Y", StringComparison.CurrentCultureIgnoreCase)))
                .ForMember(dest => dest.PrimaryDeptId, o => o.MapFrom(s => s.PrimaryDeptId ?? 0))
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.PersonName, o => o.Ignore())
                .ForMember(d => d.DeptId, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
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
            // This inherits the TablePerson-to-Person rules, including all the Custom ignores, so
            // a DeptPerson read from the table is filled the same way as a Person.
            CreateMap<TablePerson, DeptPerson>()
                .IncludeBase<TablePerson, Person>();
        }
    }
}
