using ValbeZa.Plugins.Configuration;

namespace ValbeZa.Plugins
{
	using System;
	using System.Linq;
	using System.Threading.Tasks;

	/// <summary>
	/// Owns workspace files: listing, saving, restoring, temporary snapshots and downloads.
	/// </summary>
	public interface IWorkspaceManager : IDisposable
	{
		event EventHandler WorkspacesChanged;

		string WorkspaceDirectory { get; set; }

		WorkspaceInfo Workspace { get; }

		string WorkspaceDefault { get; set; }

		/// <summary>
		/// Все доступные рабочии пространства
		/// </summary>
		ILookup<WorkspaceCategoryInfo, WorkspaceInfo> Workspaces { get; }

		WorkspaceInfo GetWorkspaceByRelativePath(string workspacePath);

		/// <summary>
		/// Возвращает полный путь к указанному рабочему пространству
		/// </summary>
		/// <param name="workspaceName">Имя рабочего пространства</param>
		/// <returns>Полный путь к рабочему пространству</returns>
		string GetWorkspacePath(string workspaceName);

		/// <summary>
		/// Возвращает полный путь к временному файлу
		/// </summary>
		/// <returns>Полный путь к временному файлу</returns>
		string GetTempWorkspacePath();

		string GetWorkspaceCategoryLocalized(string workspace);

		/// <summary>
		/// Сохраняет настройки всех компонентов UI и торговли
		/// </summary>
		/// <param name="root">корневой элемент рабочего пространства</param>
		TotalWorkspaceItemStates Save(IWorkspaceItem root);

		/// <summary>
		/// Сохраняет состояние в рабочее пространство
		/// </summary>
		/// <param name="state">состояние</param>
		/// <param name="categoryName">имя категории</param>
		/// <param name="workspaceName">имя рабочего пространства</param>
		void Save2Stream(TotalWorkspaceItemStates state, string categoryName, string workspaceName);

		/// <summary>
		/// Сохраняет состояние во временный файл
		/// </summary>
		/// <param name="state">состояние</param>
		void Save2Temp(TotalWorkspaceItemStates state);

		/// <summary>
		/// Восстанавливает состояние UI и торговли из состояния <paramref name="state"/>
		/// </summary>
		/// <param name="state">состояние для восстановления</param>
		void Restore(TotalWorkspaceItemStates state);

		/// <summary>
		/// Проверяет, существует ли рабочее пространство с указанным именем
		/// </summary>
		/// <param name="workspace">имя рабочего пространства</param>
		/// <returns>true если существует, false если нет</returns>
		bool IsWorkspaceExists(string workspace);

		/// <summary>
		/// Проверяет, корректен ли файл рабочего пространства
		/// </summary>
		/// <param name="workspacePath">путь к файлу рабочего пространства</param>
		bool IsWorkspaceFileValid(string workspacePath);

		/// <summary>
		/// Проверяет, существует ли временный файл
		/// </summary>
		/// <returns>true если существует, false если нет</returns>
		bool IsTempFileExists();

		/// <summary>
		/// Списывает настройки из потока с рабочим просторанством в состояние
		/// </summary>
		/// <param name="workspaceName">Имя рабочего простарнства</param>
		TotalWorkspaceItemStates LoadRootStateFromStream(string workspaceName);

		/// <summary>
		/// Списывает настройки из временного файла в состояние
		/// </summary>
		TotalWorkspaceItemStates LoadRootStateFromTemp();

		/// <summary>
		/// Удаление рабочего пространства
		/// </summary>
		/// <param name="workspace">имя рабочего пространства</param>
		void DeleteWorkspace(string workspace);

		/// <summary>
		/// Выполняет асинхронную загрузку файла рабочего пространства
		/// </summary>
		/// <param name="workspaceName">Имя рабочего пространства</param>
		/// <param name="uri">Путь к файлу рабочего пространства</param>
		/// <param name="setDefault">Установить рабочее пространство по умолчанию</param>
		Task<string> DownloadWorkspaceAsync(string workspaceName, string uri, bool setDefault);

		/// <summary>
		/// Returns a string result on completion.
		/// </summary>
		Task<string> DownloadBrokerWorkspaceAsync(string brokerName, bool setDefault);

		/// <summary>
		/// applySkin defaults to false, so skin resources are applied only when asked.
		/// </summary>
		Task<string> DownloadMissingResourcesAsync(ValbeZaBrokerConfiguration brokerConfiguration, string datafeedName, bool isConnectAction, bool applySkin = false);

		/// <summary>
		/// Saving raises SavingStarted, GuiSaved, SavingFinished; restoring raises the matching
		/// Restoring events in the same order.
		/// </summary>
		event EventHandler<WorkspaceSavingEventArgs> SavingStarted;
		event EventHandler<WorkspaceSavingEventArgs> GuiSaved;
		event EventHandler<WorkspaceSavingEventArgs> SavingFinished;
		event EventHandler<WorkspaceRestoringEventArgs> RestoringStarted;
		event EventHandler<WorkspaceRestoringEventArgs> GuiRestored;
		event EventHandler<WorkspaceRestoringEventArgs> RestoringFinished;
		/// <summary>
		/// Uses ClosingEventArgs, so handlers may be able to cancel a workspace switch.
		/// </summary>
		event EventHandler<ClosingEventArgs> WorkspaceChanging;
	}
}
