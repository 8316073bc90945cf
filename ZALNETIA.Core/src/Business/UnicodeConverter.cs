/*
 * Converts strings to and from decimal numeric character references. Encode leaves pure-ASCII
 * strings alone and otherwise rewrites each character at or above 128 as &#n;. Decode first turns
 * the escapes for >, < and & back into characters, then converts any remaining &#n; sequences. The
 * generic overloads apply the string versions to every public, readable and writable instance
 * string property of T through reflection, changing the entity in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class UnicodeConverter : IUnicodeConverter
    {
        public void Encode<T>(T entity)
        {
             // Properties come from T, not from the runtime type, so properties declared only on a
             // derived class are skipped when T is a base type.
             foreach(PropertyInfo propInfo in GetStringProperties<T>())
             {
                 // Null property values pass through, because the string overloads return null and
                 // whitespace unchanged.
                 string propertyValue = (string) propInfo.GetValue(entity, null);
                 propertyValue = this.Encode(propertyValue);
                 propInfo.SetValue(entity, propertyValue, null);
             }
        }

        public void Decode<T>(T entity)
        {
            foreach(PropertyInfo propInfo in GetStringProperties<T>())
            {
                string propertyValue = (string) propInfo.GetValue(entity, null);
                propertyValue = this.Decode(propertyValue);
                propInfo.SetValue(entity, propertyValue, null);
            }
        }

        private static IEnumerable<PropertyInfo> GetStringProperties<T>()
        {
            return from prop in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                where prop.PropertyType == typeof(string) && prop.CanWrite && prop.CanRead
                select prop;
        }

        public string Decode(string unicodeStr)
        {
            if(string.IsNullOrWhiteSpace(unicodeStr))
            {
                return unicodeStr;
            }
            // These three escapes are replaced first and the loop below handles the rest.
            // "&#38;#60;" becomes "&#60;" here and then "<" in the loop.
            unicodeStr = unicodeStr.Replace("&#62;", ">").Replace("&#60;", "<").Replace("&#38;", "&");
            var rx = new Regex(@"(&#\d{1,5};)+", RegexOptions.None);		//multiple (&#xxxxx;) with 1 to 5 digits
            // Input without at least one well-formed &#digits; sequence is returned after the
            // three replacements only.
            if(!rx.IsMatch(unicodeStr))                                  //it is not unicode
            {
                return unicodeStr;
            }
            var sb = new StringBuilder();
            for(var i = 0; i < unicodeStr.Length; i++)
            {
                if(unicodeStr[i] != '&')							//if not &
                {
                    sb.Append(unicodeStr[i]);
                }
                else
                {
                    if(i + 1 < unicodeStr.Length && unicodeStr[i + 1] == '#')	//if &#
                    {
                        // Skips "&#" and collects characters up to the next ';'.
                        i += 2;
                        var numStr = new StringBuilder();
                        var isError = false;
                        for(; i < unicodeStr.Length && unicodeStr[i] != ';'; i++)
                        {
                            numStr.Append(unicodeStr[i]);
                            if(char.IsDigit(unicodeStr[i]))
                            {
                                continue;
                            }
                            // A non-digit stops the collection. "&#1a;" keeps "1a", the outer loop
                            // then appends ';', and the result is "&#1a;" unchanged.
                            isError = true;						//if is not a digit, it is an error
                            break;
                        }
                        // Conversion needs a terminating ';' and at least one digit. An
                        // unterminated "&#12" at the end is put back as "&#12".
                        if(!isError && i < unicodeStr.Length && numStr.Length > 0)
                        {
                            // Five digits allow values up to 99999, but Convert.ToChar throws
                            // OverflowException above 65535, and that exception reaches the
                            // caller.
                            sb.Append(Convert.ToChar(Convert.ToInt32(numStr.ToString())));
                        }
                        else
                        {
                            sb.Append("&#"); sb.Append(numStr);
                        }
                    }
                    else//'&' symbol
                    {
                        sb.Append(unicodeStr[i]);
                    }
                }
            }
            return sb.ToString();
        }

        public string Encode(string inputStr)
        {
            if(string.IsNullOrWhiteSpace(inputStr))
            {
                return inputStr;
            }
            // Pure-ASCII input is returned as is, so ASCII '&' and '<' are never escaped.
            if(inputStr.All(x => x < 128))
            {
                return inputStr;
            }

            var sb = new StringBuilder();
            var arr = inputStr.ToCharArray();

            for(var i = 0; i < arr.Length; i++)
            {
                char c = arr[i];
                // A char is a UTF-16 code unit, so a character outside the basic plane becomes two
                // references. U+1F600 becomes "&#55357;&#56832;", and Decode rebuilds the pair.
                var unicodeValue = Convert.ToInt32(c);  //in C#, ASCII code and unicode should be the same

                //(" ", "A", "8", "z", "~")
                if(unicodeValue < 128)
                {
                    sb.Append(c);
                }
                else
                {
                    // 'é' (233) becomes "&#233;".
                    sb.Append("&#").Append(unicodeValue).Append(";");
                }
            }
            return sb.ToString();
        }
    }
}
