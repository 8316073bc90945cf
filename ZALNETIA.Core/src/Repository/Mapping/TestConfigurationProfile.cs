/*
 * Converts test configuration records between the domain TestConfiguration and two database
 * shapes, ViewTestConfiguration and TableTestConfiguration, in both directions, using AutoMapper
 * maps. On the way into the domain, nullable integers become 0 and "Y"/"N" text flags become
 * booleans. On the way out, 0 becomes null and booleans become "Y" or "N" again. ConfigurationName
 * on the database side corresponds to Title on the domain side. Members not listed in a map are
 * filled by AutoMapper's same-name convention. Members marked Ignore are left at whatever the
 * destination already holds.
 */
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// AutoMapper profile holding the four test configuration maps. Nothing happens until the
    /// profile is added to a MapperConfiguration, which reads the maps registered in the
    /// constructor.
    /// </summary>
    public class TestConfigurationProfile : Profile
    {
        /// <summary>
        /// Registers all four maps. Each pair of maps is meant to undo the other, so changing a
        /// conversion in one direction usually needs the matching change in the other.
        /// </summary>
        public TestConfigurationProfile()
        {
            // View to domain. Nullable counts and IDs fall back to 0, so domain code sees 0 where
            // the view had null. Only the exact string "Y" yields true for IsActive and IsCBT;
            // "N", "y" and null all yield false. FolderIsActive differs: a null value counts as
            // active. For example, ProjId null, IsActive "N" and FolderIsActive null give
            // ProjectId 0, IsActive false and FolderIsActive true. CustomFields and CustomValues
            // are ignored and stay unset by this map.
            CreateMap<ViewTestConfiguration, TestConfiguration>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId ?? 0))
                .ForMember(d => d.CustomFields, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId ?? 0))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive == "Y" || s.FolderIsActive == null))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId ?? 0))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured ?? 0))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles ?? 0))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes ?? 0))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId ?? 0))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.ConfigurationName))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => s.IsCBT == "Y"))
                ;
            // Domain to view, reversing the map above. Every listed integer that equals 0 becomes
            // null, so a genuine value of 0 cannot be stored here. The round trip is not exact for
            // FolderIsActive: a view null becomes true, then comes back as "Y". The earlier
            // example therefore returns ProjId null, IsActive "N" and FolderIsActive "Y". Booleans
            // always produce either "Y" or "N", never null.
            CreateMap<TestConfiguration, ViewTestConfiguration>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId == 0 ? (int?)null : s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.FolderId, o => o.MapFrom(s => s.FolderId == 0 ? (int?)null : s.FolderId))
                .ForMember(d => d.FolderIsActive, o => o.MapFrom(s => s.FolderIsActive ? "Y" : "N"))
                .ForMember(d => d.CreateUserId, o => o.MapFrom(s => s.CreateUserId == 0 ? (int?)null : s.CreateUserId))
                .ForMember(d => d.NbrFilesNotSecured, o => o.MapFrom(s => s.NbrFilesNotSecured == 0 ? (int?)null : s.NbrFilesNotSecured))
                .ForMember(d => d.NbrFiles, o => o.MapFrom(s => s.NbrFiles == 0 ? (int?)null : s.NbrFiles))
                .ForMember(d => d.NbrNotes, o => o.MapFrom(s => s.NbrNotes == 0 ? (int?)null : s.NbrNotes))
                .ForMember(d => d.OriginalId, o => o.MapFrom(s => s.OriginalId == 0 ? (int?)null : s.OriginalId))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? (int?)null : s.ImportId))
                .ForMember(d => d.ConfigurationName, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => s.IsCBT ? "Y" : "N"))
                ;
            // Table to domain. ProjId is copied without a null fallback, unlike the view map;
            // ImportId alone gets the null-to-0 rule. The table has no linked-item counts, owner,
            // user or folder names, file and note counts, or notes description, so those members
            // are ignored and keep their defaults. Listing them explicitly also stops AutoMapper's
            // configuration validation from reporting them as unmapped. The same applies to
            // CustomFields, Custom1 through Custom90 and CustomValues, which this map never fills;
            // any custom data must be attached separately. IsActive and IsCBT follow the same
            // exact-"Y" rule as the view map.
            CreateMap<TableTestConfiguration, TestConfiguration>()
                .ForMember(d => d.ProjectId, o => o.MapFrom(s => s.ProjId))
                .ForMember(d => d.Title, o => o.MapFrom(s => s.ConfigurationName))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId ?? 0))
                .ForMember(d => d.NbrLinkedTestConfigurations, o => o.Ignore())
                .ForMember(d => d.NbrLinkedContacts, o => o.Ignore())
                .ForMember(d => d.NbrLinkedBugs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedFunctionalSpecs, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestSets, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTests, o => o.Ignore())
                .ForMember(d => d.NbrLinkedTestHosts, o => o.Ignore())
                .ForMember(d => d.OwnerName, o => o.Ignore())
                .ForMember(d => d.NbrFilesNotSecured, o => o.Ignore())
                .ForMember(d => d.FolderName, o => o.Ignore())
                .ForMember(d => d.FolderIsActive, o => o.Ignore())
                .ForMember(d => d.UserName, o => o.Ignore())
                .ForMember(d => d.NbrFiles, o => o.Ignore())
                .ForMember(d => d.NbrNotes, o => o.Ignore())
                .ForMember(d => d.NotesDescription, o => o.Ignore())
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive == "Y"))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => s.IsCBT == "Y"))
                // Custom field
                .ForMember(d => d.CustomFields, o => o.Ignore())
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
                .ForMember(d => d.Custom90, o => o.Ignore())
                .ForMember(d => d.CustomValues, o => o.Ignore())
                ;
            // Domain to table. ProjectId goes into ProjId unchanged, so a ProjectId of 0 is
            // written as 0 here, whereas the view map writes null. ImportId is the only member
            // where 0 becomes null. FormatVersion is ignored, so it is not taken from the domain
            // object. When mapping onto an existing table instance, its current FormatVersion is
            // kept. Members not listed, such as the custom columns, rely on the same-name
            // convention.
            CreateMap<TestConfiguration, TableTestConfiguration>()
                .ForMember(d => d.ProjId, o => o.MapFrom(s => s.ProjectId))
                .ForMember(d => d.IsActive, o => o.MapFrom(s => s.IsActive ? "Y" : "N"))
                .ForMember(d => d.ConfigurationName, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.ImportId, o => o.MapFrom(s => s.ImportId == 0 ? (int?)null : s.ImportId))
                .ForMember(d => d.IsCBT, o => o.MapFrom(s => s.IsCBT ? "Y" : "N"))
                .ForMember(d => d.FormatVersion, o => o.Ignore())
                ;
        }
    }
}
