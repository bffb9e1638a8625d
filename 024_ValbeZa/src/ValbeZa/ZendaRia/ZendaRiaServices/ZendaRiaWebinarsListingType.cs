/*
 * Webinar listing filters with fixed values 0 to 4; All is 0 and so is the default.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices;

public enum ZendaRiaWebinarsListingType
{
    All = 0,
    Upcoming = 1,
    Closed = 2,
    Own = 3,
    My = 4
}
