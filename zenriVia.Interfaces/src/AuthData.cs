/*
 * Bundles an application code, department, project and user ids and a pass code into one object
 * whose values are set only through its constructor.
 */
namespace zenriVia.Interfaces
{
  /// <summary>
  /// Holds authentication data
  /// </summary>
  public class AuthData
  {
    public string AppCode
    {
      get;
      private set;
    }

    public int DeptId
    {
      get;
      private set;
    }

    public int ProjId
    {
      get;
      private set;
    }

    public int UserId
    {
      get;
      private set;
    }

    public string PassCode
    {
      get;
      private set;
    }

    /// <summary>
    /// Stores each argument as given, without checks, so null strings and any int values pass
    /// through unchanged.
    /// </summary>
    public AuthData(string _AppCode, int _DeptId, int _ProjId, int _UserId, string _PassCode)
    {
      this.AppCode = _AppCode;
      this.DeptId = _DeptId;
      this.ProjId = _ProjId;
      this.UserId = _UserId;
      this.PassCode = _PassCode;
    }
  }
}
