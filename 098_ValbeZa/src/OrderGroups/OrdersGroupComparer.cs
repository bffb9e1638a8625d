/*
 * Wraps an order group as a flat list, parent first and then sub-orders, and counts two wrappers
 * as equal when any order ID appears in both. IsEmpty asks the global order repository whether any
 * order still belongs to the parent's linked group.
 */
using ValbeZa.DAL;
using ValbeZa.Plugins;
using DRASALIA;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
namespace OrderGroups
{
  internal class OrdersGroupComparer : IEqualityComparer<OrdersGroupComparer>
  {
    private readonly List<ITradingOrder> orders;

    public IEnumerable<ITradingOrder> Orders
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (IEnumerable<ITradingOrder>) this.orders;
    }

    /// <summary>
    /// The group ID comes from the first stored order, the parent, so this returns true once the
    /// repository holds no order linked to that group.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEmpty() => !TradingOrder.OrderRepository.Any<ITradingOrder>((Func<ITradingOrder, bool>) (order => order.LinkedOrdersGroup != null && order.LinkedOrdersGroup.GroupId == this.orders.First<ITradingOrder>().LinkedOrdersGroup.GroupId));

    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrdersGroupComparer(IOrdersGroup group)
    {
      this.orders = new List<ITradingOrder>();
      this.orders.Add(group.ParentOrder);
      this.orders.AddRange((IEnumerable<ITradingOrder>) group.SubOrders);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode() => 0; // groups match on any shared order ID, so every group must hash alike

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object obj) => this.Equals(this, (OrdersGroupComparer) obj);

    /// <summary>
    /// For example, orders 1, 2, 3 and 3, 7 are equal because 3 is in both; 1, 2 and 4, 5 are not.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Equals(OrdersGroupComparer x, OrdersGroupComparer y) => y.orders.FirstOrDefault<ITradingOrder>((Func<ITradingOrder, bool>) (candidate => x.orders.Any<ITradingOrder>((Func<ITradingOrder, bool>) (order => order.Id == candidate.Id)))) != null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetHashCode(OrdersGroupComparer x) => x.GetHashCode();
  }
}
