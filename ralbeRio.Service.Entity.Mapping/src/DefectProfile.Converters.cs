using System;
using System.Globalization;
using System.Reflection;
using AutoMapper;

namespace ralbeRio.Service.Entity.Mapping
{
    public partial class DefectProfile
    {
        /// <summary>
        /// Hours from the domain (decimal) to an API float member of the same name.
        /// </summary>
        private static void ConvertFloatToDecimal<TSource, TDestination>(IMemberConfigurationExpression<TSource, TDestination, float> o)
        {
            var sourceProperty = GetSourceProperty<TSource>(o.DestinationMember);
            o.PreCondition((TSource s) => ToDecimal(sourceProperty.GetValue(s)).HasValue);
            o.MapFrom((s, d) => (float)ToDecimal(sourceProperty.GetValue(s)).Value);
        }

        /// <summary>
        /// Hours from an API member of the same name (float, or text in a patch) to the domain
        /// decimal. A null source (member not sent) or text that is not a number leaves the
        /// destination unchanged.
        /// </summary>
        private static void ConvertDecimalToFloat<TSource, TDestination>(IMemberConfigurationExpression<TSource, TDestination, decimal> o)
        {
            var sourceProperty = GetSourceProperty<TSource>(o.DestinationMember);
            o.PreCondition((TSource s) => ToDecimal(sourceProperty.GetValue(s)).HasValue);
            o.MapFrom((s, d) => ToDecimal(sourceProperty.GetValue(s)).Value);
        }

        private static PropertyInfo GetSourceProperty<TSource>(MemberInfo destinationMember)
        {
            var sourceProperty = typeof(TSource).GetProperty(destinationMember.Name);
            if (sourceProperty == null)
            {
                throw new InvalidOperationException($"{typeof(TSource).Name} has no member {destinationMember.Name} to convert hours from.");
            }
            return sourceProperty;
        }

        private static decimal? ToDecimal(object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case decimal dec:
                    return dec;
                case float flt:
                    // NaN and infinities have no decimal value.
                    if (float.IsNaN(flt) || float.IsInfinity(flt))
                    {
                        return null;
                    }
                    return (decimal)flt;
                case double dbl:
                    if (double.IsNaN(dbl) || double.IsInfinity(dbl))
                    {
                        return null;
                    }
                    return (decimal)dbl;
                case string text:
                    return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed) ? parsed : (decimal?)null;
                default:
                    return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
