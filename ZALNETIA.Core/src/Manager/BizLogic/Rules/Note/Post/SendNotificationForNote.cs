/*
 * Ties the shared notification base class to notes by closing its generic parameters over Note and
 * NotesHistory and passing the injected services straight through.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.Note.Post
{
    /// <summary>
    /// Post-save notification rule for notes, using the note history type; all behaviour comes from
    /// the base class.
    /// </summary>
    public class SendNotificationForNote : SendNotificationRuleBase<ZALNETIA.Common.Domain.Note, NotesHistory>
    {
        /// <summary>
        /// The six services reach the base constructor in the same order; the history manager's
        /// type arguments must match the base class's pair, Note with NotesHistory, or the base
        /// call will not compile.
        /// </summary>
        public SendNotificationForNote(INotificationSendContext notificationSendContext, INotificationSender notificationSender, IHistoryManager<NotesHistory, ZALNETIA.Common.Domain.Note> historyManager, ICustomFieldValuesManager customFieldValuesManager, ICustomFiledValuesHistoryManager customFieldValuesHistoryManager, IFieldsParamsFactory fieldsParamsFactory)
            : base(notificationSendContext, notificationSender, historyManager, customFieldValuesManager, customFieldValuesHistoryManager, fieldsParamsFactory)
        {
        }
    }
}
