/*
 * Name and value pair supplying one test parameter.
 */
namespace ZALNETIA.Common.Domain.TestParams
{
  using Contracts;

  public class TestParameterValue : IEntity
  {
    public string Name { get; set; }
    public string Value { get; set; }
  }
}
