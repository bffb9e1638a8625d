using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Wraps a one-cancels-other group for strategy code. The group and strategy are kept only as
    /// references set at construction.
    /// </summary>
    internal sealed class ValbeZaOrdersesOcoGroup : IOrdersOCOGroup
    {
        public readonly IOCOGroup OCOGroup;
        private readonly StrategyBase _strategyBase;

        public ValbeZaOrdersesOcoGroup(IOCOGroup ocoGroup, StrategyBase strategyBase)
        {
            OCOGroup = ocoGroup;
            _strategyBase = strategyBase;
        }

        public int Id
        {
            get
            {
                // Always 0 here, so every group of this kind reports the same Id.
                return 0;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            // Enumerates a fresh empty list each time, so no orders are ever yielded, whatever
            // OCOGroup contains.
            foreach (IOrder order in new List<ITradingOrder>())
                yield return order;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps a one-requires-other group. It follows the same pattern as the one-cancels-other
    /// wrapper.
    /// </summary>
    internal sealed class ValbeZaOrdersesOroGroup : IOrdersOROGroup
    {
        public readonly IOROGroup OROGroup;
        private readonly StrategyBase _strategyBase;

        public ValbeZaOrdersesOroGroup(IOROGroup oroGroup, StrategyBase strategyBase)
        {
            OROGroup = oroGroup;
            _strategyBase = strategyBase;
        }

        public int Id
        {
            get
            {
                return 0;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            // A new empty list each call, so enumeration always yields nothing.
            foreach (IOrder order in new List<ITradingOrder>())
               yield return order;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Wraps an if-done group. The group and strategy are fixed at construction.
    /// </summary>
    internal sealed class ValbeZaOrdersesIfDoneGroup : IOrdersIfDoneGroup
    {
        public readonly IIfDoneGroup IfDoneGroup;
        private readonly StrategyBase _strategyBase;

        public ValbeZaOrdersesIfDoneGroup(IIfDoneGroup ifDoneGroup, StrategyBase strategyBase)
        {
            IfDoneGroup = ifDoneGroup;
            _strategyBase = strategyBase;
        }

        public int Id
        {
            get
            {
                return 0;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            // Yields no orders, because the list being enumerated is always empty.
            foreach (IOrder order in new List<ITradingOrder>())
                yield return order;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
