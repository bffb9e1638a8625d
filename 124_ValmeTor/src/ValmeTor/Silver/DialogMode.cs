/*
 * Lists the dialog modes; initial and increase each come in a manual and an on-signal form.
 */
namespace ValmeTor.Silver
{
    public enum DialogMode
    {
        InitialOnManual,
        InitialOnSignal,
        IncreaseManual,
        IncreaseOnSignal,
        Stalking,
        Trading,
        Pending
    }
}
