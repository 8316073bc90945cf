/*
 * Holds an epic's Id and Key as plain, settable strings.
 */
using evsaRio.Common.Utils;

namespace evsaRio.Common.DataFields
{
  public class EpicInfo
  {
    public string Id { get; set; }
    public string Key { get; set; }
  }
}
