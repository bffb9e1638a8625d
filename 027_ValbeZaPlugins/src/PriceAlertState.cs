namespace ValbeZa.Plugins
{
    /// <summary>
    /// Stored as a byte with explicit values.
    /// </summary>
    public enum PriceAlertState : byte
    {
        /// <summary>
        /// Ждет срабатывания в настройках или активации по времени
        /// </summary>
        Waiting = 0,

        /// <summary>
        /// Сработал. Все события приняты и команды выполняются
        /// </summary>
        Activated = 1,

        /// <summary>
        /// Отменен, должен быть удален из списка
        /// </summary>
        Canceled = 2
    }
}
