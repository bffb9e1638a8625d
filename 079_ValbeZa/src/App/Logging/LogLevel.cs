namespace App.Logging
{
    /// <summary>
    /// Lower numbers mean more severe messages; Sys is 1 and Detail is 5.
    /// </summary>
    enum LogLevel
    {
        Sys = 1,		// Irgendeine Systemmeldung
        Err = 2,		// Fehler in AT-Anwendung
        Warn = 3,		// Warnung
        Info = 4,		// Informationsmeldung, z.B. Ein- und Ausgang von Ordern
        Detail = 5		// Detaillierte Informationen zu einzelne Aktionen (i.d.R. zur Fehlersuche/Fehleranalyse)
    }
}
