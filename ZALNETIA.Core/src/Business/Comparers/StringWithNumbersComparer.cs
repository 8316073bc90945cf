/*
 * Orders strings by the first pattern that both sides share. Plain integers compare by value, and
 * dot- or comma-separated digit groups compare group by group. Strings that start with a list
 * marker such as "3.", "3)" or "1.2" followed by a space compare by that marker and then by the
 * remaining text. The list comparers call Compare recursively on the marker and on the rest, so
 * each piece goes through the same rules. Anything else falls back to culture-aware string
 * comparison.
 */
using ZALNETIA.Core.Contracts.Business.Comparers;
using System.Text.RegularExpressions;

namespace ZALNETIA.Core.Business.Comparers
{
    public class StringWithNumbersComparer : IStringWithNumbersComparer
    {
        private const int xGreaterThenY = 1;
        private const int xLessThenY = -1;
        private const int xEqualToY = 0;

        /// <summary>
        /// The checks run in order and the first match wins. For example, "10" against "9" is
        /// numeric and returns 1, whereas plain string comparison would put "10" first.
        /// </summary>
        public int Compare(string x, string y)
        {  
            if (IsNumber(x, y))
            {
                return NumberCompare(x, y);
            }
            else if (IsVersionWithDot(x, y))
            {
                // Dotted values compare part by part, so "1.2" against "1.10" compares 2 with 10
                // and returns -1.
                return VersionCompare(x, y, '.');
            }
            else if (IsVersionWithComma(x, y))
            {
                return VersionCompare(x, y, ',');
            }
            else if (IsListWithOneNumberAndDot(x, y)||IsListWithOneNumberAndBracket(x,y))
            {
                return ListWithOneNumberAndDotOrBracketCompare(x, y);
            }
            else if (IsListWithSomeNumbersAndDot(x, y))
            {
                return ListWithSomeNumbersAndDotCompare(x, y);
            }
            // Fallback for mixed or unmatched shapes. For example, a number against a dotted value
            // is compared as text.
            return System.String.Compare(x, y, System.StringComparison.CurrentCulture);
        }

        private int NumberCompare(string x, string y)
        {
            // Only reached with strings that have already matched the integer test or a version
            // pattern, with empty parts replaced by "0".
            long xValue = System.Int64.Parse(x);
            long yValue = System.Int64.Parse(y);
            if (xValue > yValue)
            {
                return xGreaterThenY;
            }
            else if (xValue < yValue)
            {
                return xLessThenY;
            }
            else {
                return xEqualToY;
            }
        }

        /// <summary>
        /// The shorter side is padded with null parts, which become "0", so "1.2" equals "1.2.0"
        /// and is less than "1.2.1"; an empty middle part as in "1..3" also counts as 0.
        /// </summary>
        private int VersionCompare(string x, string y, char separator)
        {
            var xArr = x.Split(separator);
            var yArr = y.Split(separator);

            //Make arrays the same length, pad with zeros.
            if (xArr.Length < yArr.Length)
            {
                xArr = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(xArr, new string[yArr.Length - xArr.Length]));
            }
            else if (xArr.Length > yArr.Length)
            {
                yArr = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(yArr, new string[xArr.Length - yArr.Length]));
            }

            for (var i = 0; i < xArr.Length; i++)
            {
                if (System.String.IsNullOrWhiteSpace(xArr[i]))
                {
                    xArr[i] = "0";
                }

                if (System.String.IsNullOrWhiteSpace(yArr[i]))
                {
                    yArr[i] = "0";
                }

                // The first differing part decides the result, and equal parts move the loop on to
                // the next index.
                int num = NumberCompare(xArr[i], yArr[i]);
                if (num == xGreaterThenY)
                {
                    return xGreaterThenY;
                }
                else if (num == xLessThenY)
                {
                    return xLessThenY;
                }
            }

            return xEqualToY;
        }

        /// <summary>
        /// Drops the trailing "." or ")" from each marker before comparing, so "2. x" against "10.
        /// y" compares 2 with 10 and returns -1. On a tie, the remainders, including their leading
        /// space, go back through Compare.
        /// </summary>
        private int ListWithOneNumberAndDotOrBracketCompare(string x, string y)
        {
            var indexOfSeparatorXToDelete = x.IndexOf(" ");
            var indexOfSeparatorYToDelete = y.IndexOf(" ");
            var xValue = x.Substring(0, indexOfSeparatorXToDelete);
            var yValue = y.Substring(0, indexOfSeparatorYToDelete);
            int compareResult = this.Compare(xValue.Remove(xValue.Length - 1, 1), yValue.Remove(yValue.Length - 1, 1));

            if (compareResult == xEqualToY)
            {
                return this.Compare(x.Substring(xValue.Length), y.Substring(yValue.Length));
            }
            else
            {
                return compareResult;
            }
        }

        /// <summary>
        /// Compares whole markers such as "1.2" through Compare, which takes the dotted-version
        /// path, and on a tie compares the remainders.
        /// </summary>
        private int ListWithSomeNumbersAndDotCompare(string x, string y)
        {
            var indexOfSeparatorXToDelete = x.IndexOf(" ");
            var indexOfSeparatorYToDelete = y.IndexOf(" ");
            var xValue = x.Substring(0, indexOfSeparatorXToDelete);
            var yValue = y.Substring(0, indexOfSeparatorYToDelete);
            int compareResult = this.Compare(xValue, yValue);

            if (compareResult == xEqualToY)
            {
                return this.Compare(x.Substring(xValue.Length), y.Substring(yValue.Length));
            }
            else
            {
                return compareResult;
            }
        }

        private bool IsNumber(string x, string y)
        {
            // The pattern allows one leading minus sign, and TryParse also rejects digit strings
            // outside the Int64 range, which then fall through to the later checks.
            var regex = new Regex(@"^-?\d+$");
            long tempX;
            long tempY;
            if (regex.IsMatch(x) && regex.IsMatch(y) && System.Int64.TryParse(x, out tempX) && System.Int64.TryParse(y, out tempY))
            {
                return true;
            }

            return false;
        }

        private bool IsVersionWithDot(string x, string y)
        {
            // Requires at least one dot and allows empty groups, so "1.", ".5" and "." all match,
            // and their empty groups later compare as 0.
            var regex = new Regex(@"^\d*(?:\.\d*)+$");
            return regex.IsMatch(x) && regex.IsMatch(y);
        }

        private bool IsVersionWithComma(string x, string y)
        {
            var regex = new Regex(@"^\d*(?:\,\d*)+$");
            return regex.IsMatch(x) && regex.IsMatch(y);
        }

        private bool IsListWithOneNumberAndDot(string x, string y)
        {
            var indexOfSeparatorX = x.IndexOf(" ");
            var indexOfSeparatorY = y.IndexOf(" ");


            // A space at the very start (index 0) or no space at all (-1) rules out the list form.
            if (indexOfSeparatorX > 0 && indexOfSeparatorY > 0)
            {
                var xValue = x.Substring(0, indexOfSeparatorX);
                var yValue = y.Substring(0, indexOfSeparatorY);
                // The marker must be digits followed by exactly one dot, e.g. "12.".
                var regex = new Regex(@"^\d+\.$");
                return regex.IsMatch(xValue) && regex.IsMatch(yValue);
            }

            return false;
        }

        private bool IsListWithOneNumberAndBracket(string x, string y)
        {
            var indexOfSeparatorX = x.IndexOf(" ");
            var indexOfSeparatorY = y.IndexOf(" ");


            if (indexOfSeparatorX > 0 && indexOfSeparatorY > 0)
            {
                var xValue = x.Substring(0, indexOfSeparatorX);
                var yValue = y.Substring(0, indexOfSeparatorY);
                var regex = new Regex(@"^\d+\)$");
                return regex.IsMatch(xValue) && regex.IsMatch(yValue);
            }

            return false;
        }

        private bool IsListWithSomeNumbersAndDot(string x, string y)
        {
            var indexOfSeparatorX = x.IndexOf(" ");
            var indexOfSeparatorY = y.IndexOf(" ");

            if (indexOfSeparatorX > 0 && indexOfSeparatorY > 0)
            {
                var xValue = x.Substring(0, indexOfSeparatorX);
                var yValue = y.Substring(0, indexOfSeparatorY);
                // Reuses the dotted-version test on the markers, so "1.2" and "3.4.5" qualify, and
                // so does "1.", although that case is already taken by the single-number test.
                return IsVersionWithDot(xValue, yValue);
            }

            return false;
        }
    }
}
