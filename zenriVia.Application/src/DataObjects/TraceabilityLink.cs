using System;

namespace zenriVia.Application.DataObjects
{
    /// <summary>
    /// This object represents the properties and methods of a TraceabilityLink.
    /// </summary>
    public class TraceabilityLink
    {
        #region Members

        private int _LinkId;
        private int _ProjId;
        private string _EntityCode;
        private int _FKId;
        private string _LinkedEntityCode;
        private int _LinkedFKId;
        private string _Status;
        private string _Title;
        private string _LinkType;
        private DateTime _DateUpdated;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityLink"/> class.
        /// </summary>
        public TraceabilityLink()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the link id.
        /// </summary>
        public int LinkId
        {
            get { return _LinkId; }
            set { _LinkId = value; }
        }

        /// <summary>
        /// Gets or sets the proj id.
        /// </summary>
        public int ProjId
        {
            get { return _ProjId; }
            set { _ProjId = value; }
        }

        /// <summary>
        /// Gets or sets the entity code.
        /// </summary>
        public string EntityCode
        {
            get { return _EntityCode; }
            set { _EntityCode = value; }
        }

        /// <summary>
        /// Gets or sets the FK id.
        /// </summary>
        public int FKId
        {
            get { return _FKId; }
            set { _FKId = value; }
        }

        /// <summary>
        /// Gets or sets the linked entity code.
        /// </summary>
        public string LinkedEntityCode
        {
            get { return _LinkedEntityCode; }
            set { _LinkedEntityCode = value; }
        }

        /// <summary>
        /// Gets or sets the linked FK id.
        /// </summary>
        public int LinkedFKId
        {
            get { return _LinkedFKId; }
            set { _LinkedFKId = value; }
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// Gets or sets the type of the link.
        /// </summary>
        public string LinkType
        {
            get { return _LinkType; }
            set { _LinkType = value; }
        }

        /// <summary>
        /// Gets or sets the date updated.
        /// </summary>
        public DateTime DateUpdated
        {
            get { return _DateUpdated; }
            set { _DateUpdated = value; }
        }

        #endregion

        /// <summary>
        /// Identity covers both endpoints and the link type only; LinkId, ProjId, Status, Title and
        /// DateUpdated are ignored, so two rows with different ids compare equal when they join the
        /// same pair the same way.
        /// </summary>
        protected bool Equals(TraceabilityLink other)
        {
            // string.Equals handles nulls, so two links that both have a null code match while a
            // null against a non-null code does not.
            return string.Equals(_EntityCode, other._EntityCode) && _FKId == other._FKId && string.Equals(_LinkedEntityCode, other._LinkedEntityCode) && _LinkedFKId == other._LinkedFKId && string.Equals(_LinkType, other._LinkType);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact runtime types must match, so a subclass instance never equals a base
            // instance even when every field is the same.
            if (obj.GetType() != GetType()) return false;
            return Equals((TraceabilityLink)obj);
        }

        /// <summary>
        /// Uses the same five fields as Equals so that equal links hash alike; when a field is
        /// added to one of them, add it to the other as well.
        /// </summary>
        public override int GetHashCode()
        {
            // A null string field is skipped rather than hashed, which agrees with Equals treating
            // two nulls as equal.
            var hashCode = 0;
            if (_EntityCode != null)
                hashCode = (int)(hashCode * 397L % int.MaxValue) ^ _EntityCode.GetHashCode();
            // The multiply is done in long and reduced modulo int.MaxValue before the cast, so it
            // cannot overflow; for example, 10000000 times 397 gives 3970000000, which becomes
            // 1822516353.
            hashCode = (int)(hashCode * 397L % int.MaxValue) ^ _FKId;
            if (_LinkedEntityCode != null)
                hashCode = (int)(hashCode * 397L % int.MaxValue) ^ _LinkedEntityCode.GetHashCode();
            hashCode = (int)(hashCode * 397L % int.MaxValue) ^ _LinkedFKId;
            if (_LinkType != null)
                hashCode = (int)(hashCode * 397L % int.MaxValue) ^ _LinkType.GetHashCode();
            return hashCode;
        }
    }
}
