/*
 * Person subtype that adds no members of its own.
 */
namespace ZALNETIA.Common.Domain.Security
{
  public class DeptPerson : Person
  {
  }
}
