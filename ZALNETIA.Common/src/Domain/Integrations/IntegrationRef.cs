/*
 * Plain pair of a URL and a title for an integration.
 */
namespace ZALNETIA.Common.Domain.Integrations
{
  public class IntegrationRef
  {
    public string Url { get; set; }

    public string Title { get; set; }
  }
}
