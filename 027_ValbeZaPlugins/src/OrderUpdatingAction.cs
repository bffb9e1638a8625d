namespace ValbeZa.Plugins
{
    /// <summary>
    /// Указывает на то, что именно нужно делать с виртуал.ордером.
    /// Нужно для фильтрации в UpdateOpenOrders.
    /// </summary>
    public enum OrderUpdatingAction
    {
        /// <summary>
        /// Ордер с брокера будет обновляться из-за локальных изменений в пользов. интерфейсе
        /// </summary>
        VirtualOrderChanged = 0,

        /// <summary>
        /// Виртуал.ордер только что был создан пользователем и должен быть впервые отправлен на брокера
        /// </summary>
        Submit2Broker = 1,

        /// <summary>
        /// Ордер уже отправлялся когда-либо на брокер и теперь нужно его просто поменять.
        /// </summary>
        ReplaceAtBroker = 2
    }
}
