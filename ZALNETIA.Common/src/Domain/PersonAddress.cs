using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// One address of the user UserId; the user's addresses are told apart by Seq, and
	/// AddressTypeCode says what kind of address it is.
	/// </summary>
	public class PersonAddress : IEntity, IIdentifiableEntity<int>, IHasUserId
	{
		public int Id { get; set; }

		public int UserId { get; set; }

		public int Seq { get; set; }

		public string AddressTypeCode { get; set; }

		public string Address1 { get; set; }

		public string Address2 { get; set; }

		public string Address3 { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		public string PostalCode { get; set; }

		public string Country { get; set; }

		public DateTime? DateCreated { get; set; }

		public DateTime? DateUpdated { get; set; }

		public int UpdateUserId { get; set; }
	}
}
