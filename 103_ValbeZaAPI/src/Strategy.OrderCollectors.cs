/*
 * Adapts three kinds of linked order group (one-cancels-other, ORO and if-done) to the
 * strategy-facing order group interfaces. Each wrapper holds the underlying group and a strategy,
 * reports the group's own id, and enumerates lazily by translating each trading order through the
 * strategy's GetOrder. Orders the strategy does not map are left out, and so are all orders when
 * no strategy is given, so a wrapper can yield fewer orders than its group holds. Nothing is
 * cached, so each enumeration reflects the group and the strategy at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Wraps a one-cancels-other group for strategy code: its id, and the strategy's orders among the group's orders.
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
                return OCOGroup.Id;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            foreach (var tradingOrder in OCOGroup)
            {
                // With a null strategy this is null, so every order is skipped instead of
                // throwing.
                var order = _strategyBase?.GetOrder(tradingOrder);
                // Dropping unmapped orders means a group of three trading orders where the
                // strategy knows two yields just those two.
                if (order != null)
                    yield return order;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Same translation as the one-cancels-other wrapper, over an ORO group.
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
                return OROGroup.Id;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            foreach (var tradingOrder in OROGroup)
            {
                var order = _strategyBase?.GetOrder(tradingOrder);
                if (order != null)
                    yield return order;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    /// <summary>
    /// Same translation again, over an if-done group.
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
                return IfDoneGroup.Id;
            }
        }

        public IEnumerator<IOrder> GetEnumerator()
        {
            foreach (var tradingOrder in IfDoneGroup)
            {
                var order = _strategyBase?.GetOrder(tradingOrder);
                if (order != null)
                    yield return order;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
