/*
 * Converts project records between the domain Project and two persistence shapes, TableProject and
 * ViewProject, in both directions, as an AutoMapper profile. Each outbound map turns the two flags
 * into "Y"/"N" strings and stores zero costs and hours as null. Each inbound map reads only "Y" as
 * true and turns null amounts back into zero. The table maps skip a large set of members that the
 * view maps leave to by-name convention, so a project read from a table row comes back with those
 * members at their defaults.
 */
using AutoMapper;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Common.Domain;
using Project = ZALNETIA.Common.Domain.Project;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// AutoMapper picks up the maps declared in this constructor when the profile is added to a
    /// mapper configuration, so every rule for these four type pairs lives here.
    /// </summary>
    public class ProjectProfile : Profile
    {
        /// <summary>
        /// Each CreateMap call registers one direction only, which is why each pair appears twice
        /// with mirrored value conversions.
        /// </summary>
        public ProjectProfile()
        {
            // Domain to table direction: members not named below copy by matching name, and
            // FormatVersion is the only destination member skipped.
            this.CreateMap<Project, TableProject>()
              .ForMember(d => d.IsAutoCalc,
                      o =>
                      {
                          // The domain bool becomes a one-character flag, so true is stored as "Y"
                          // and false as "N"; no other value can be produced here.
                          o.MapFrom(s => s.IsAutoCalc ? "Y" : "N");
                      })
              .ForMember(d => d.IsActive,
                      o =>
                      {
                          // Same flag encoding as IsAutoCalc: true gives "Y", false gives "N".
                          o.MapFrom(s => s.IsActive ? "Y" : "N");
                      })
              .ForMember(d => d.ActualCost,
                      o =>
                      {
                          // Zero is stored as null rather than 0, so 0 becomes null and 12.5 stays
                          // 12.5. The (decimal?) cast gives both branches of the conditional one
                          // nullable type; without it the null branch would not compile. Because
                          // the inbound map turns null back into 0, a stored zero and a missing
                          // value cannot be told apart after a round trip.
                          o.MapFrom(s => s.ActualCost == 0 ? (decimal?)null : s.ActualCost);
                      })
              .ForMember(d => d.ActualHrs,
                      o =>
                      {
                          // Same zero-to-null rule as ActualCost: 0 hours is written as null, 7.25
                          // stays 7.25.
                          o.MapFrom(s => s.ActualHrs == 0 ? (decimal?)null : s.ActualHrs);
                      })
              .ForMember(d => d.EstCost,
                      o =>
                      {
                          // Estimated cost follows the zero-to-null rule, so an estimate of 0 is
                          // saved as null.
                          o.MapFrom(s => s.EstCost == 0 ? (decimal?)null : s.EstCost);
                      })
              .ForMember(d => d.EstHrs,
                      o =>
                      {
                          // Estimated hours follow the zero-to-null rule as well.
                          o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs);
                      })
              .ForMember(d => d.FormatVersion,
                      o =>
                      {
                          // FormatVersion on the table object is not written by this map, so it
                          // keeps whatever value the destination already holds. Marking it ignored
                          // also stops configuration validation from reporting it as unmapped.
                          o.Ignore();
                      });

            // Table to domain direction: the flag and amount conversions undo the outbound ones,
            // and a long list of domain members is skipped so they are not filled from the row.
            this.CreateMap<TableProject, Project>()
              .ForMember(d => d.IsAutoCalc,
                      o =>
                      {
                          // Only the exact string "Y" gives true; the comparison is ordinal and
                          // case-sensitive, so "y", "N", an empty string or null all give false.
                          o.MapFrom(s => s.IsAutoCalc == "Y");
                      })
              .ForMember(d => d.IsActive,
                      o =>
                      {
                          // IsActive is decoded the same way: exactly "Y" is true and anything
                          // else, including null, is false.
                          o.MapFrom(s => s.IsActive == "Y");
                      })
              .ForMember(d => d.ActualCost,
                      o =>
                      {
                          // A null amount becomes 0 and any stored value passes through unchanged,
                          // so null gives 0 and 3.5 gives 3.5. This reverses the outbound
                          // zero-to-null rule.
                          o.MapFrom(s => s.ActualCost ?? 0);
                      })
              .ForMember(d => d.ActualHrs,
                      o =>
                      {
                          // Null actual hours read back as 0.
                          o.MapFrom(s => s.ActualHrs ?? 0);
                      })
              .ForMember(d => d.EstCost,
                      o =>
                      {
                          // Null estimated cost reads back as 0.
                          o.MapFrom(s => s.EstCost ?? 0);
                      })
              .ForMember(d => d.EstHrs,
                      o =>
                      {
                          // Null estimated hours read back as 0.
                          o.MapFrom(s => s.EstHrs ?? 0);
                      })
              .ForMember(d => d.CustomValues,
                    o =>
                    {
                        // CustomValues is not filled from the table row, so after this map it
                        // holds whatever the Project instance starts with, and any caller that
                        // needs it must set it separately.
                        o.Ignore();
                    })
              .ForMember(d => d.UserName,
                     o =>
                     {
                         // UserName is left untouched in this direction, so it is not taken from
                         // any same-named column on the row.
                         o.Ignore();
                     })
                .ForMember(d => d.NbrNotes,
              o =>
              {
                  // The note count is not mapped from the row and keeps its default.
                  o.Ignore();
              })
                .ForMember(d => d.NbrEvents,
              o =>
              {
                  // The event count is skipped like the note count.
                  o.Ignore();
              })
                .ForMember(d => d.NbrFiles,
              o =>
              {
                  // The file count is skipped as well; the three counts stay at their defaults
                  // after this map.
                  o.Ignore();
              })
                .ForMember(d => d.Custom11,
              o =>
              {
                  // Custom11 through Custom90 are each ignored one by one in this direction, so
                  // none of them is copied from the table row. A new Custom member added to
                  // Project without a matching entry here would be mapped by name again.
                  o.Ignore();
              })
                .ForMember(d => d.Custom12,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom13,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom14,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom15,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom16,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom17,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom18,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom19,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom20,
              o =>
              {
                  // The ignored range continues unbroken; skipping one member in the sequence
                  // would let AutoMapper map it by name from the row.
                  o.Ignore();
              })
                .ForMember(d => d.Custom21,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom22,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom23,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom24,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom25,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom26,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom27,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom28,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom29,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom30,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom31,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom32,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom33,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom34,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom35,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom36,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom37,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom38,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom39,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom40,
              o =>
              {
                  // Still within the Custom11 to Custom90 range that the table map leaves at
                  // domain defaults.
                  o.Ignore();
              })
                .ForMember(d => d.Custom41,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom42,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom43,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom44,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom45,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom46,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom47,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom48,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom49,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom50,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom51,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom52,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom53,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom54,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom55,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom56,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom57,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom58,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom59,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom60,
              o =>
              {
                  // Each of these entries only suppresses mapping; none of them assigns a value.
                  o.Ignore();
              })
                .ForMember(d => d.Custom61,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom62,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom63,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom64,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom65,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom66,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom67,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom68,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom69,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom70,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom71,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom72,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom73,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom74,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom75,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom76,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom77,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom78,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom79,
                o =>
                {
                    o.Ignore();
                })
                .ForMember(d => d.Custom80,
              o =>
              {
                  // The last block of the ignored Custom members for the table map.
                  o.Ignore();
              })
                .ForMember(d => d.Custom81,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom82,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom83,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom84,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom85,
              o =>
              {
                  o.Ignore();
              })
                .ForMember(d => d.Custom86,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom87,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom88,
              o =>
              {
                  o.Ignore();
              })
               .ForMember(d => d.Custom89,
              o =>
              {
                   o.Ignore();
              })           
                .ForMember(d => d.Custom90,
            o =>
            {
                // Custom90 closes the ignored range, and the semicolon ends the fluent chain for
                // the table to domain map.
                o.Ignore();
            });

            // Domain to view direction: it uses the same flag and amount encoding as the table map
            // but ignores nothing, so any other destination member is matched by name.
            this.CreateMap<Project, ViewProject>()
              .ForMember(d => d.IsAutoCalc,
                      o =>
                      {
                          // True becomes "Y" and false becomes "N", exactly as for the table.
                          o.MapFrom(s => s.IsAutoCalc ? "Y" : "N");
                      })
              .ForMember(d => d.IsActive,
                      o =>
                      {
                          // IsActive uses the same "Y"/"N" encoding.
                          o.MapFrom(s => s.IsActive ? "Y" : "N");
                      })
              .ForMember(d => d.DateUpdated,
                    o =>
                    {
                        // DateUpdated is named explicitly, but the value passes straight through
                        // from the source member of the same name.
                        o.MapFrom(s => s.DateUpdated);
                    })
              .ForMember(d => d.ActualCost,
                      o =>
                      {
                          // The zero-to-null rule matches the table map, so 0 becomes null and
                          // nonzero amounts stay as they are.
                          o.MapFrom(s => s.ActualCost == 0 ? (decimal?)null : s.ActualCost);
                      })
              .ForMember(d => d.ActualHrs,
                      o =>
                      {
                          // Zero actual hours are written as null.
                          o.MapFrom(s => s.ActualHrs == 0 ? (decimal?)null : s.ActualHrs);
                      })
              .ForMember(d => d.EstCost,
                      o =>
                      {
                          // A zero estimated cost is written as null.
                          o.MapFrom(s => s.EstCost == 0 ? (decimal?)null : s.EstCost);
                      })
              .ForMember(d => d.EstHrs,
                      o =>
                      {
                          // Zero estimated hours are written as null; this ends the domain to view
                          // chain.
                          o.MapFrom(s => s.EstHrs == 0 ? (decimal?)null : s.EstHrs);
                      });

            // View to domain direction: unlike the table reverse map, only CustomValues is ignored
            // here. UserName, the counts and the Custom members are therefore filled by name from
            // any view members that match.
            this.CreateMap<ViewProject, Project>()
              .ForMember(d => d.IsAutoCalc,
                      o =>
                      {
                          // Only "Y" decodes to true, so a null or lowercase flag in the view row
                          // yields false.
                          o.MapFrom(s => s.IsAutoCalc == "Y");
                      })
              .ForMember(d => d.IsActive,
                      o =>
                      {
                          // IsActive decodes the same way, with exactly "Y" as the only true
                          // value.
                          o.MapFrom(s => s.IsActive == "Y");
                      })
               .ForMember(d => d.DateUpdated,
                    o =>
                    {
                        // DateUpdated is copied directly from the view's member of the same name.
                        o.MapFrom(s => s.DateUpdated);
                    })
              .ForMember(d => d.ActualCost,
                      o =>
                      {
                          // A null amount in the view becomes 0 on the domain object.
                          o.MapFrom(s => s.ActualCost ?? 0);
                      })
              .ForMember(d => d.ActualHrs,
                      o =>
                      {
                          // Null actual hours become 0.
                          o.MapFrom(s => s.ActualHrs ?? 0);
                      })
              .ForMember(d => d.EstCost,
                      o =>
                      {
                          // A null estimated cost becomes 0.
                          o.MapFrom(s => s.EstCost ?? 0);
                      })
              .ForMember(d => d.EstHrs,
                      o =>
                      {
                          // Null estimated hours become 0.
                          o.MapFrom(s => s.EstHrs ?? 0);
                      })
              .ForMember(d => d.CustomValues,
                    o =>
                    {
                        // CustomValues is the only member this map skips, so it keeps the Project
                        // instance's starting value and must be filled by the caller if needed.
                        o.Ignore();
                    });
        }
    }
}
