// Stands in for the CompareMethod enum of the COM Scripting Runtime library (scrrun.dll).
namespace Scripting
{
    /// <summary>
    /// How a <see cref="Dictionary"/> compares string keys (same values as the COM enum).
    /// </summary>
    public enum CompareMethod
    {
        BinaryCompare = 0,
        TextCompare = 1,
        DatabaseCompare = 2
    }
}
