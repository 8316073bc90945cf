/*
 * Registers two-way AutoMapper maps between the database and domain task-reminder views,
 * translating the notified flag.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Repository.Mapping
{
	public class TaskReminderProfile : Profile
	{
		public TaskReminderProfile()
		{
			// Only an exact "Y" maps to true; anything else, null included, gives false.
			CreateMap<Entity.DbModels.ViewTaskReminder, ViewTaskReminder>()
				.ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified == "Y"));
			CreateMap<ViewTaskReminder, Entity.DbModels.ViewTaskReminder>()
				.ForMember(d => d.IsNotified, o => o.MapFrom(s => s.IsNotified ? "Y" : "N"));
		}
	}
}
