/*
 * Describes one order as the trading manager hands it out. It holds an integer Id and a string
 * OrderNumber, plus instrument, account, prices, quantity, type, direction, state and fill
 * progress. It also records the OCO, ORO and if-done groups and the combo strategy the order may
 * belong to, its warnings, and its social-sharing flags. Only IsProposal, IsManuallyConfirmable,
 * CopiedFromSocialNetwork, NeedShareToSocialNetwork and IsAutoFlattened are settable here, and
 * ITradingManager's setter calls cover some of the other fields.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins.Orders;
using ValbeZa.Plugins.Orders.ComboStrategy;

namespace ValbeZa.Plugins
{
    public interface ITradingOrder
    {
        int Id { get; }

        /// <summary>
        /// Order number returned from broker
        /// </summary>
        string OrderNumber { get; }

        Instrument Instrument { get; }

        DateTime CreationTime { get; }
        TimeFrame TimeFrame { get; }
        DateTime LastChange { get; }
        double Price { get; }
        /// <summary>
        /// Price and StopPrice each have a plain property and two mapped overloads, one taking a
        /// single datafeed's orders interface and one taking the datafeed manager.
        /// </summary>
        double GetMappedPrice(IDatafeedOrders datafeed);
        double GetMappedPrice(IDatafeedManager datafeedManager);
        TimeInForce Tif { get; }
        int Quantity { get; }
        double StopPrice { get; }
        double GetMappedStopPrice(IDatafeedOrders datafeed);
        double GetMappedStopPrice(IDatafeedManager datafeedManager);
        OrderType Type { get; }
        OrderMode Mode { get; }
        TriggerOnPriceType HitTrigger { get; }
        OrderDirection OrderDirection { get; }
        OrderState State { get; }

        /// <summary>
        /// True once the order is wholly filled.
        /// </summary>
        bool IsFilled { get; }
        int FilledQuantity { get; }
        string ToLongString();
        string ToShortString();
        string ToSocialNetworkString();
        string Name { get; }
        /// <summary>
        /// EntryOrder and OriginalOrder are both ITradingOrder, so one order can refer to other
        /// orders of its own kind.
        /// </summary>
        ITradingOrder EntryOrder { get; }
        string FromEntrySignal { get; }

        IOCOGroup OCOGroup { get; }
        IOROGroup OROGroup { get; }
        IIfDoneGroup IfDoneGroup { get; }
        IComboStrategy ComboStrategy { get; }
        DateTime Gtd { get; }

        double AvgFillPrice { get; }
        string DatafeedMessage { get; }
        IAccount Account { get; }

        /// <summary>
        /// The id of the order's account; 0 without one.
        /// </summary>
        int AccountId { get; }
        bool IsProposal { get; set; }
        object Tag { get; }
        bool IsOrderHitted { get; }

        string[] Strategies { get; }


        string CreateBrokerOCOGroupId();
        IEnumerable<ITradingOrder> GetOCOGroupOrders();

        bool IsOrderReplaceable { get;  }
        bool IsOrderWorkingReplaceable { get;  }
        bool IsOrderOpened { get;  }
        bool IsOrderClosed { get;  }
        bool IsLong { get;  }
        bool IsShort { get;  }
        bool IsAbstract { get;  }

        /// <summary>
        /// Warnings is a HashSet, so a given OrderWarning appears in it at most once; adding and
        /// removing report a bool.
        /// </summary>
        HashSet<OrderWarning> Warnings { get;  }
        bool AddWarning(OrderWarning warning);
        bool RemoveWarning(OrderWarning warning);
        void ClearWarnings();

        bool IsManuallyConfirmable { get; set; }
        bool IsPending { get;  }
        bool IsStopLoss { get; }

        bool IsComboStrategy { get;  }

        string DatafeedData { get; }

        double Commission { get; }

        string FAProfile { get;  }

        TradingOrderCustomData CustomData { get;  }

        string CopiedFromSocialNetwork { get; set; }

        bool NeedShareToSocialNetwork { get; set; }

        bool IsOutOfRTH { get;  }

        bool IsResubmitted { get;  }
        bool IsAutoFlattened { get; set; }

        /// <summary>
        /// Placed by the user, not by a strategy.
        /// </summary>
        bool IsManualOrder { get; }

        TriggerOnPriceType GetNormalizedHitTrigger();

        ITradingOrder OriginalOrder { get; }

        bool WhatIf { get;  }
    }
}
