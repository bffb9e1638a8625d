namespace ValbeZa.Plugins
{
	/// <summary>
	/// Who caused an orders log entry; for Broker the reason should be read.
	/// </summary>
	public enum OrdersLogInitiator
	{
		/// <summary>
		/// Пользователь ручао Из UI
		/// </summary>
		User,

		/// <summary>
		/// Брокер что-то сделал. Reason нужно читать
		/// </summary>
		Broker,

		/// <summary>
		/// Что-то автоматом из кода внутри самой AT++
		/// </summary>
		Application
	}
}
