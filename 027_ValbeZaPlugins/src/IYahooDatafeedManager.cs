using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Yahoo специфичные функции
	/// </summary>
	public interface IYahooDatafeedManager : IHttpDatafeedManager
	{
		/// <summary>
		/// Возвращает Uri для получения фундамантальной информации по инструменту
		/// </summary>
		/// <param name="instrument">Инструмент</param>
		/// <returns>Uri</returns>
		Uri GetFundamentalsUrl(IInstrument instrument);
	}
}
