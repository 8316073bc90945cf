using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ZALNETIA.Core.Repository.Mapping.Utils
{
  /// <summary>
  /// Utility to transform CCExpireDateField into a Date value to be inserted into the database
  /// </summary>
  public class CCExpireDateMapping
  {
    /// <summary>
    /// Get string Expire value from DateTime value
    /// </summary>
    /// <param name="CCExpireDate"></param>
    /// <returns></returns>
    public static string GetStrValue(DateTime CCExpireDate)
    {
      // MaxValue is stored as the "999999" sentinel and read back as MaxValue by GetDateValue.
      if (CCExpireDate == DateTime.MaxValue)
        return "999999";
      // MinValue means no date and is stored as an empty string.
      if (CCExpireDate == DateTime.MinValue)
        return string.Empty;
      return CCExpireDate.ToString("yyMMdd");
    }
    /// <summary>
    /// Get DateTime value from string value
    /// If value is not MM/YYYY or YYMMDD then return datetime.MinValue
    /// </summary>
    /// <param name="CCExpireDate"></param>
    /// <returns></returns>
    public static DateTime GetDateValue(string CCExpireDate)
    {
      if (CCExpireDate == "999999")
        return DateTime.MaxValue;
      // Matches "MM/YYYY" or "M-YYYY" anywhere in the text and gives the first day of that month,
      // e.g. "07/2025" becomes 1 July 2025. A month outside 1-12 throws.
      string pattern = @"([0-9]{1,2})(\/|\-)([0-9]{4})";
      DateTime dt;
      if (Regex.IsMatch(CCExpireDate, pattern))
      {
        var m = Regex.Matches(CCExpireDate, pattern);
        return new DateTime(Convert.ToInt32(m[0].Groups[3].Value), Convert.ToInt32(m[0].Groups[1].Value),1);
      }
      else
        if (DateTime.TryParseExact(CCExpireDate, "yyMMdd", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
          return dt;
        else
          return DateTime.MinValue;
    }
  }
}
