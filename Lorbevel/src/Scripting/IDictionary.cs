/*
 * Declares a managed view of a COM dictionary interface, matched by its GUID, through which keys
 * and items are added as VARIANT values.
 */
namespace Scripting {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with TypeIdentifier lets the runtime treat this declaration as equivalent to
    /// others with the same GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("42C642C1-97E1-11CF-978F-00A02463E06F")]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface IDictionary : System.Collections.IEnumerable {
        /// <summary>
        /// Dispatch id 1 binds Add to the COM method; both arguments pass by reference as VARIANTs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Add([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Item);
    }
}
