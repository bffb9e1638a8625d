/*
 * Identifies main menu and toolbar entries by name. Every member takes an implicit value that
 * counts up from File at 0, so each entry's number depends only on its position. Obsolete and
 * retired entries stay in place and keep counting, which leaves the numbers of later entries
 * unchanged. Inserting an entry anywhere but the end renumbers every entry after it.
 */
namespace ValbeZa.Plugins
{
	using System;

	public enum MainMenuItems
	{
		File,
		New,

		Connections,
		Connect,
		Disconnect,

		/// <summary>
		/// Worked count: File is 0, New 1, Connections 2, Connect 3 and Disconnect 4, so Workspaces
		/// is 5.
		/// </summary>
		Workspaces,
		Tools,
		AccountManager,
		InstrumentManager,
		PreferenceManager,
		MarketplaceManager,
		MenuSetupManagerInMenu,

		WebTab,
        TVStreams,
        News,

        MessagesViewer,

		Help,
		ValbeZaOnlineHelp,

        ValbeZaOfflineHelp,

		SupportForum,
		SupportWebsite,
		CommunityForum,
		Mail2Support,
		HelpAbout,
        AboutCompany,
        DevelopmentInformation,
		EnteringLicenseKey,

		Style,
		StyleOffice2007Blue,
		StyleRoyal,
		StyleOffice2007Aqua,
		StyleWindowsDefault,
		StyleWindowsVista,

		LoadWorkspace,
		SaveWorkspace,
		RemoveWorkspace,

		OrderManager,
		PositionManager,
		ExecutionList,
		TradeManager,

		/// <summary>
		/// NewWorkspace sits after the trade entries rather than beside LoadWorkspace, and moving
		/// it there would renumber every entry in between.
		/// </summary>
		NewWorkspace,

		MenuHedgeEscortManager,

		StrategyManager,

		Accounts,

		LogViewer,
		RecordManager,

		Level2,

		HotKeys,

		ForexPad,

		Alerts,
		PriceAlerts,
		TimeAlerts,

		ScriptEditor,

		TradeStates,

		Scripting,
        ScriptingIndicatorInMenu,
        ScriptingIndicatorNewInMenu,
        ScriptingIndicatorEditInMenu,
        ScriptingStrategyInMenu,
        ScriptingStrategyNewInMenu,
        ScriptingStrategyEditInMenu,
		ScriptingStrategyInToolbar,
		ScriptingStrategyNewInToolbar,
        ScriptingStrategyEditInToolbar,

		Output,

		Language,

		MenuPortfolioMixer,

		ScanningEscortAtToolbar,
		ScanningEscortInMenu,
        ScanningEscortNew,
        ScanningEscortEdit,

		ScriptingAlertHandler,
		ScriptingAlertHandlerNew,
        ScriptingAlertHandlerEdit,

		ScriptingReferences,

		CompileInMenu,
		CompileAtToolBar,

		Watch,

		SingleChart,
		ListChartGroup,
		TabChartGroup,

		Notes,

		MenuDOM,

        MenuEODScreener,

		MenuTradingJournal,

		SingleChartGroup,

		Flatten,
		FlattenLong,
		FlattenShort,
		FlattenAll,

		ScriptingConditionInMenu,
        ScriptingConditionNewInMenu,
        ScriptingConditionEditInMenu,
		ScriptingConditionInToolbar,
        ScriptingConditionNewInToolbar,
		ScriptingConditionEditInToolbar,

		ToolbarLevel2,
		ToolbarForexPad,
		ToolbarInstrumentManager,
		ToolbarAccountManager,
		ToolbarPreferenceManager,

		BackupRestore,

		AlroniaScriptOnlineHelp,

		FuturesCalendar,

		/// <summary>
		/// StyleOcean and StyleArctic sit apart from the other style entries, and grouping them
		/// would change their values and those of every entry they move past.
		/// </summary>
		StyleOcean,
		StyleArctic,

		MenuTimesAndSales,

		StopHistoryLoading,

		AlroniaScriptOfflineHelp,
        IndicatorOfflineHelp,
        IndicatorOnlineHelp,

		MenuInstrumentMarketsAndMappings,

		Packages,
		PackageCreate,
        PackageCreateFromWorkspace,
        PackageCreateIndividual,
        PackageUpdateExisting,
		PackageImport,
		PackagesImported,

		TermsAndConditions,

		OrdersLog,

		ToolbarDOM,
		ToolbarHedgeEscortManager,
		ToolbarPortfolioMixer,
		ToolbarTimesAndSales,
        ToolbarEODScreener,
		ToolbarTradingJournal,
		ToolbarInstrumentMarketsAndMappings,
		ToolbarSetupManager,

		EducationMode,

        /// <summary>
        /// Obsolete entries still take a value, and removing one would shift every value after it.
        /// </summary>
        [Obsolete]
        SocialTrading,
        [Obsolete]
        SocialTradingConnectDisconnect,
        [Obsolete]
        SocialTradingCreateCrowd,
        [Obsolete]
        SocialTradingJoin2Crowd,
        [Obsolete]
        SocialTradingMyCrowd,
        [Obsolete]
        SocialTradingSignals,

        IndicatorAlerts,

        ReleaseNotes,
        ServerMessagesViewer,
        
        GlobalChartsPublicMode,

        Backtest,

		Support,
        [Obsolete]
        SendUserDir2Support,

        TradingAccountsAtToolbar,

		/// <summary>
		/// Marked obsolete with error set to true, so any use of this member fails to compile,
		/// while the member still holds its slot in the numbering.
		/// </summary>
		[Obsolete("DO NOT EVER EVER USE IT !!!!!! Need for value reservation.", true)]
		TradingAccountsToolbarLabelOld,

		TradingAccountsInMenu,

        VideoChannel,

        FinancialCalendars,

        ToolbarEconomicCalendar,

        GalleryChartGroups,
        GalleryChartGroupsSingle,
        GalleryChartGroups4Any,
        GalleryChartGroupsList,
        GalleryChartGroupsTab,

		/// <summary>
		/// Takes the next value after GalleryChartGroupsTab, not the value of
		/// TradingAccountsToolbarLabelOld.
		/// </summary>
		TradingAccountsToolbarLabel,

        #region Retired Menus

        /// <summary>
        /// The retired region only groups entries for the editor; all of its entries, including the
        /// one without an Obsolete attribute, still take values in order.
        /// </summary>
        [Obsolete]
        EconobSettings,
        [Obsolete]
        EconobSignals,

		[Obsolete]
		LinkBit,

        AlroniaSpace,

        #endregion RETIRED

		Backup,
		Restore,
		Reset,

        StrategyHandling,

		ATppConfiguration,

		Accessories,
        TradingInformation,

		Settings,
		Services,
        SystemInformation,

		ZendaRia,
		ZendaRiaWebinars,
		ZendaRiaGroups,
		ZendaRiaFriends,
		ZendaRiaChat,
		ZendaRiaSharedData,
		ZendaRiaSettings,

		NewChartContainers,

		CorrelationMatrix,

		MenuFundamentalsClassic,
		MenuFundamentalsProfessional,

		Licensing,
        AddNewAccount,

        TopFAQs,
        Glossary,

        SendDataToSupport,

        Shop,

        ZendaRiaWeb,

        ReloadConnectedDatafeedsData,

        OptionChainAdvanced,


        //   RESERVED ITEMS - FOR FUTURE USAGE //
        ScriptingIndicatorInToolbar,
        /// <summary>
        /// Like the entry above, this reserved entry already has a value, so anything appended
        /// comes after ScriptingIndicatorEditInToolbar.
        /// </summary>
        ScriptingIndicatorNewInToolbar,
        ScriptingIndicatorEditInToolbar,
	}
}
