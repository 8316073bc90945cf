/*
 * Checks whether a string is a single JSON object using ServiceStack's JsonUtils.IsJsObject, and
 * returns false when that check throws.
 */
using System;
using ServiceStack.Text.Json;

namespace evsaRio.Common.Extensions
{
  public static class JsonExtensions
  {
    public static bool IsSingleJsonObjectString(string str)
    {
      try
      {
        return JsonUtils.IsJsObject(str);
      }
      catch (Exception)
      {
        return false;
      }
    }

    public static bool IsSingleJsonObject(this string str)
    {
      return IsSingleJsonObjectString(str);
    }
  }
}
