/*
 * Default policy for a watch control that permits every subscribe, unsubscribe, column removal,
 * column sort and analyzer addition. Its four column-adjust hooks leave the lists unchanged, and
 * it supplies no row order handler.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace WatchControlPolicies
{
    internal sealed class WatchControlController : IWatchControlController
    {
        private readonly ValbeZa.WatchManager.WatchControl watchControl;

        /// <summary>
        /// WatchControl creates this controller with itself as owner, both at construction and
        /// whenever its Controller property is set to null.
        /// </summary>
        public WatchControlController(ValbeZa.WatchManager.WatchControl owner)
        {
            watchControl = owner;
        }

        public bool AllowUserSubscribe(IInstrument instrument)
        {
            return true;
        }

        public bool AllowUserUnsubscribe(IInstrument instrument)
        {
            return true;
        }

        public bool AllowAddAnalyzer => true;

        public bool AllowSubscribeByUser => true;

        public void AdjustColumns4EditWnd(List<IColumn> columns)
        {
        }

        public void AdjustColumnsBeforeEdit(List<IColumn> columns)
        {
        }

        public void AdjustColumnsBeforeSave2Workspace(List<IColumn> columns)
        {
        }

        public void AdjustColumnsBeforeSave2Template(List<IColumn> columns)
        {
        }

        public bool AllowRemoveColumn(IColumn column, int index)
        {
            return true;
        }

        public bool AllowUser2SortColumn(IColumn column, int index)
        {
            return true;
        }

        public IWatchControlRowsOrderHandler CreateRowOrderHandler()
        {
            return null;
        }
    }
}
