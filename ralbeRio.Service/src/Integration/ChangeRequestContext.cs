/*
 * Temporarily swaps the entity code on a request context: the constructor saves the current code
 * and installs the new one, and Dispose puts the saved code back, so it belongs in a using block.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// Sets and resets ILorbevelRequestContext.EntityCode
    /// in the non-web API code.
    /// </summary>
    public class ChangeRequestContext
    : System.IDisposable
    {
        ILorbevelRequestContext _context;
        EntityCode _storedEntityCode;

        public ChangeRequestContext(
            ILorbevelRequestContext context,
            EntityCode newEntityCode)
        {
            _context = context;
            // Read before the assignment below, or the restore would write back the new code.
            _storedEntityCode = _context.EntityCode;
            _context.EntityCode = newEntityCode;
        }

        public void Dispose()
        {
            _context.EntityCode = _storedEntityCode;
        }
    }
}
