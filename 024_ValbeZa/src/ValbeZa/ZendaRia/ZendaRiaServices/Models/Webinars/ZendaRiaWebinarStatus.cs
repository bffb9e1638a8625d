/*
 * Webinar states with implicit values, so Registration is 0 and is the default.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Webinars;

internal enum ZendaRiaWebinarStatus
{
    Registration,
    Running,
    Ended,
    Canceled
}
