/*
 * Policy that a watch component consults through its Controller property. It decides whether users
 * may subscribe, unsubscribe, remove or sort columns, or add analyzers. It adjusts the mutable
 * column lists before editing and saving, and it creates the row-order comparer.
 */
namespace ValbeZa.Plugins
{
    using System.Collections.Generic;

    public interface IWatchControlController
    {
        bool AllowUserSubscribe(IInstrument instrument);

        bool AllowUserUnsubscribe(IInstrument instrument);

        bool AllowSubscribeByUser { get; }

        void AdjustColumns4EditWnd(List<IColumn> columns);

        void AdjustColumnsBeforeEdit(List<IColumn> columns);

        void AdjustColumnsBeforeSave2Workspace(List<IColumn> columns);
        void AdjustColumnsBeforeSave2Template(List<IColumn> columns);

        bool AllowRemoveColumn(IColumn clm, int index);

        bool AllowUser2SortColumn(IColumn clm, int index);

		bool AllowAddAnalyzer { get; }

        IWatchControlRowsOrderHandler CreateRowOrderHandler();
    }
}
