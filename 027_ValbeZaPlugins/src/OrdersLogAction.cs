namespace ValbeZa.Plugins
{
	/// <summary>
	/// Action types recorded in the orders log.
	/// </summary>
	public enum OrdersLogAction
	{
		/// <summary>
		/// Для виртуального или локального
		/// </summary>
		VirtualSubmit,
		Submit,
		Replace,
		Cancel,

		/// <summary>
		/// Для Quikfix
		/// </summary>
		Resubmitted,

		Changed,

		/// <summary>
		/// Для восстановленных ордеров при загрузки предыдущион сессии.
		/// </summary>
		Recover
	}
}
