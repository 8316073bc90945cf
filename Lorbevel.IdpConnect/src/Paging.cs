using System.Runtime.InteropServices;

namespace Lorbevel.IdpConnect
{
    /// <summary>
    /// A structure holding paging values.
    /// </summary>
    [ComVisible(false)]
    public struct Paging
    {
        /// <summary>
        /// The default struct equals Paging.None, because the limit is null and the offset is 0, so
        /// an unset Paging means no paging.
        /// </summary>
        private readonly int? _limit;
        private readonly int _offset;

        /// <summary>
        /// Paging constructor.
        /// </summary>
        /// <param name="offset">Offset (starting index).</param>
        /// <param name="limit">Limit (number of items to return).</param>
        public Paging(int offset, int? limit)
        {
            _limit = limit;
            _offset = offset;
        }

        /// <summary>
        /// Empty paging values.
        /// </summary>
        public static Paging None => new Paging(0, null);

        /// <summary>
        /// Limit (number of items to return).
        /// </summary>
        public int? Limit => _limit;

        /// <summary>
        /// Offset (starting index).
        /// </summary>
        public int Offset => _offset;
    }
}
