/*
 * Tests whether the char equals any of the given chars.
 */
using System.Linq;

namespace ZALNETIA.Common
{
    public static class CharExtension
    {
        public static bool In(this char value, params char[] args)
        {
            return args.Contains(value);
        }
    }
}
