/*
 * Data-only entity that pairs a user id with one boolean state.
 */
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Common.Domain
{
	public class AlertSendEmailUserState : IEntity
	{
		public int UserId { get; set; }
		public bool State { get; set; }
	}
}
