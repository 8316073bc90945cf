/*
 * Named test parameter with a description and default value.
 */
namespace ZALNETIA.Common.Domain.TestParams
{
  using System.Runtime.Serialization;
  using Contracts;

  public class TestParameterDefinition : IEntity
  {
    /// <summary>
    /// Skipped by data-contract serialization, so it is neither written nor read.
    /// </summary>
    [IgnoreDataMember]
    public int Order { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string DefaultValue { get; set; }
  }
    
}
