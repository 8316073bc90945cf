using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using ralbeRio.Service.Entity.UI.Filter;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.Mapping
{
    /// <summary>
    /// AutoMapper profile for the saved filters (FilterService): the filter's title is its name, its access type the
    /// filter type, and each stored filter item a condition.
    /// </summary>
    public class FilterProfile : Profile
    {
        public FilterProfile()
        {
            CreateMap<Filter, FilterResponse>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Title))
                .ForMember(d => d.FilterType, o => o.MapFrom(s => s.AccessType.ToString()));

            CreateMap<Filter, FilterResponseFull>()
                .ForMember(d => d.FilterType, o => o.MapFrom(s => s.AccessType))
                .ForMember(d => d.Conditions, o => o.MapFrom(s => s.FilterItems));

            CreateMap<FilterItem, ConditionItem>()
                .ForMember(d => d.Field, o => o.MapFrom(s => s.FieldName))
                .ForMember(d => d.Open, o => o.MapFrom(s => s.ParenthesisBegin))
                .ForMember(d => d.Close, o => o.MapFrom(s => s.ParenthesisEnd))
                .ForMember(d => d.Value, o => o.MapFrom(s => Values(s.Value)));
        }

        /// <summary>
        /// The values of a stored condition: one value as it is, several as FilterService writes them ('a', 'b').
        /// </summary>
        private static List<string> Values(string value)
        {
            if (string.IsNullOrEmpty(value) || !value.StartsWith("'") || !value.EndsWith("'"))
                return new List<string> { value };

            return value.Substring(1, value.Length - 2).Split(new[] { "', '" }, System.StringSplitOptions.None).ToList();
        }
    }
}
