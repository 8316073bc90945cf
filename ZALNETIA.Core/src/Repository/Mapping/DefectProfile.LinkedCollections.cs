/*
 * Registers AutoMapper conversions between the Defect object and three database-side shapes: the
 * ViewBug view, the truncated bug view, and the bug table. Nullable hour fields in the database
 * shapes become 0 on Defect, and going the other way a 0 becomes null again. So after a round
 * trip, a stored 0 and a missing value cannot be told apart. ViewBug's nested wrapper objects are
 * flattened into Defect's linked collections.
 */
using System.Linq;
using AutoMapper;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// AutoMapper finds this profile when the configuration scans for Profile subclasses; all maps
    /// are declared in the constructor because AutoMapper reads them once when the configuration is
    /// built.
    /// </summary>
    public class DefectProfile : Profile
    {
        #region Constructors

        /// <summary>
        /// Each CreateMap is one-directional, so each direction is declared on its own, and members
        /// not named here map by matching names.
        /// </summary>
        public DefectProfile()
        {
            // Map from Domain and Contract models to Database/DbModel (and vice-versa).
            // #################################
            // # Bug - Domain/Contract Classes #
            // #################################

            CreateMap<ViewBug, Defect>()
                .ForMember(dest => dest.Id, src => src.MapFrom(s => s.BugId))
                .ForMember(dest => dest.Attachment, src => src.MapFrom(s => s.Attachments.Attachment))
                .ForMember(dest => dest.Classification, src => src.MapFrom(s => s.Classifications.Classification))
                .ForMember(dest => dest.Organizations, src => src.MapFrom(s => s.Organizations.Organization))
                .ForMember(dest => dest.Tags, src => src.MapFrom(s => s.Tags.Tag))
                .ForMember(dest => dest.Notes, src => src.MapFrom(s => s.Notes.Note))
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs ?? 0))
                .ForMember(dest => dest.EstHrs, src => src.MapFrom(s => s.EstHrs ?? 0))
                .ForMember(dest => dest.EstHrsRemaining, src => src.MapFrom(s => s.EstHrsRemaining ?? 0));


            // Zero hours and zero percent complete come back as null, the reverse of the ?? 0 used
            // above. For example, ActHrs 0 gives null and 2.5 stays 2.5. The collection and link
            // members on ViewBug are ignored, so this mapping leaves them unset and they are not
            // filled from Defect.
            CreateMap<Defect, ViewBug>()
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                .ForMember(dest => dest.EstHrs, src => src.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                .ForMember(dest => dest.EstHrsRemaining, src => src.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                .ForMember(dest => dest.PctComplete, src => src.MapFrom(s => s.PctComplete == 0 ? (byte?)null : s.PctComplete))
                .ForMember(dest => dest.Attachments, opt => opt.Ignore())
                .ForMember(dest => dest.LinksAttachments, opt => opt.Ignore())
                .ForMember(dest => dest.Classifications, opt => opt.Ignore())
                .ForMember(dest => dest.LinksClassifications, opt => opt.Ignore())
                .ForMember(dest => dest.Organizations, opt => opt.Ignore())
                .ForMember(dest => dest.LinksOrganizations, opt => opt.Ignore())
                .ForMember(dest => dest.Tags, opt => opt.Ignore())
                .ForMember(dest => dest.LinksTags, opt => opt.Ignore())
                .ForMember(dest => dest.Notes, opt => opt.Ignore())
                .ForMember(dest => dest.LinksNotes, opt => opt.Ignore())
                .ForMember(dest => dest.BugDetailsVfolders, opt => opt.Ignore())
                .ForMember(dest => dest.Attachments, opt => opt.Ignore())
                .ForMember(dest => dest.LinksAttachments, opt => opt.Ignore())
                .ForMember(dest => dest.LinksClassifications, opt => opt.Ignore())
                .ForMember(dest => dest.LinksNotes, opt => opt.Ignore())
                .ForMember(dest => dest.LinksOrganizations, opt => opt.Ignore())
                .ForMember(dest => dest.LinksTags, opt => opt.Ignore())
                .ForMember(dest => dest.LinksVtops, opt => opt.Ignore());

            // Maps the same id and hour members as the full ViewBug map but has no linked
            // collections to flatten, so only BugId-to-Id and the null-to-zero hour rules are
            // configured.
            CreateMap<ViewBugsTruncated, Defect>()
                .ForMember(dest => dest.Id, src => src.MapFrom(s => s.BugId))
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs ?? 0))
                .ForMember(dest => dest.EstHrs, src => src.MapFrom(s => s.EstHrs ?? 0))
                .ForMember(dest => dest.EstHrsRemaining, src => src.MapFrom(s => s.EstHrsRemaining ?? 0));

            // Applies the same zero-to-null rule as the full view for the three hour fields and
            // PctComplete, so a Defect with PctComplete 0 yields a null PctComplete here.
            CreateMap<Defect, ViewBugsTruncated>()
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs))
                .ForMember(dest => dest.EstHrs, src => src.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs))
                .ForMember(dest => dest.EstHrsRemaining, src => src.MapFrom(s => s.EstHrsRemaining == 0 ? (decimal?)null : s.EstHrsRemaining))
                .ForMember(dest => dest.PctComplete, src => src.MapFrom(s => s.PctComplete == 0 ? (byte?)null : s.PctComplete));

            // Table to object.
            CreateMap<TableBug, Defect>()
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs ?? 0))
                .ForMember(dest => dest.EstHrs, src => src.MapFrom(s => s.EstHrs ?? 0))
                .ForMember(dest => dest.EstHrsRemaining, src => src.MapFrom(s => s.EstHrsRemaining ?? 0));

            // Defect (object) to Entity (DbModel).
            CreateMap<Defect, TableBug>()
                .ForMember(dest => dest.ActHrs, src => src.MapFrom(s => s.ActHrs == 0 ? (decimal?)null : s.ActHrs));
        }

        #endregion
    }
}
