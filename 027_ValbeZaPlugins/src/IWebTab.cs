using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Интерфейс вкладки браузера
	/// </summary>
	public interface IWebTab : IControl, IDisposable, IWorkspaceItem, IControlClosed
	{
		/// <summary>
		/// Текущий URL
		/// </summary>
		NavigateUrl CurrentUrl { get; }

		/// <summary>
		/// Вызывается при запросе открытия настроек
		/// </summary>
		event EventHandler SettingsRequested;

		/// <summary>
		/// Вызывается при смене страницы по умолчанию
		/// </summary>
		event EventHandler<NavigateUrl> DefaultPageChanged;

		/// <summary>
		/// Вызывается при окончании загрузки страницы
		/// </summary>
		event EventHandler DocumentCompleted;

		/// <summary>
		/// Вызывается при смене любимых страниц
		/// </summary>
		event EventHandler FavoritesChanged;

		/// <summary>
		/// Вызывается при закрытии вкладки
		/// </summary>
		event EventHandler Closed;

		/// <summary>
		/// Возвращает используемый этой вкладкой браузер
		/// </summary>
		/// <returns>Компонент с браузером</returns>
		IBrowserComponent GetBrowser();

		/// <summary>
		/// Навигация по URL
		/// </summary>
		/// <param name="url">Адрес страницы</param>
		void Navigate(string url);

		/// <summary>
		/// Выполнить, если изменился адрес страницы по умолчанию
		/// </summary>
		void OnFavoriteUrlsChanged();
	}
}
