/*
 * Trader challenge states, where zero stands for Unknown, the enum's default value.
 */
namespace ValbeZa.Plugins.ZendaRia.Models
{
    public enum TraderChallengeStatus
    {
        Unknown = 0,
        Active = 1,
        Completed = 2,
        Failed = 3,
        Expired = 4,
        Blocked = 5,
        Suspended = 6,
    }
}
