using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// A task (Id is the task id) whose reminder is due for the user UserId at Email, as read from the
	/// task reminders view. IsNotified is stored as "Y"/"N".
	/// </summary>
	public class ViewTaskReminder : IEntity, IIdentifiableEntity<int>, IAppCodeSpecificEntity, IHasUserId
	{
		public int Id { get; set; }

		public string AppCode { get; set; }

		public int UserId { get; set; }

		public string Email { get; set; }

		public bool IsNotified { get; set; }
	}
}
