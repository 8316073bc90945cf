/*
 * Serializable record of one live test, mapping its id, result and launch URLs, active flag and
 * state to snake_case wire keys.
 */
namespace ZALNETIA.Common.Domain.CBTParams
{
  using System.Runtime.Serialization;

  [DataContract]
  public class LiveTest
  {
    /// <summary>
    /// Bound to the wire key live_test_id, not id.
    /// </summary>
    [DataMember(Name = "live_test_id")]
    public int Id { get; set; }

    [DataMember(Name = "show_result_web_url")]
    public string ShowResultWebUrl { get; set; }

    [DataMember(Name = "download_results_zip_url")]
    public string DownloadResultsZipUrl { get; set; }

    [DataMember(Name = "launch_live_test_url")]
    public string LaunchLiveTestUrl { get; set; }

    [DataMember(Name = "active")]
    public bool Active { get; set; }

    [DataMember(Name = "state")]
    public string State { get; set; }
  }
}
