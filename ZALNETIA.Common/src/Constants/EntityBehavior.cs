/*
 * Lists behaviours an entity can have. The members have no explicit values, so they are numbered 0
 * upward in order, and inserting one shifts every later value.
 */
namespace ZALNETIA.Common.Constants
{
    public enum EntityBehavior
    {
        Addresses,
        EdgeUi,
        FastEdit,
        Files,
        History,
        Links,
        Notes,
        ScheduledEvents,
        LinksOnView,
        ActionPrinter,
        ActionEMail,
        UseStyleOfExtJS,
        Traceability,
        Attachments,
        FieldChangeTracking,
        DoLogQuickEdit,
        LinkItems,
        Linkables,
        Traceable
    }
}
