// Stand-in for the broker's order library (MBTORDERSLib), which no registry serves: the order client, accounts,
// positions, open orders and order history the TordeLin wrapper (011) calls. No order server is reachable here:
// the lists stay empty and every order call fails with that reason.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MBTORDERSLib
{
    public enum enumAcctState
    {
        enumStateNotLoaded,
        enumStateLoading,
        enumStateLoaded,
        enumStateOrderPermissionFailed,
    }

    public interface IMbtAccount
    {
        string Account { get; }
        string DisplayName { get; }
        string BaseCurrency { get; }
        int AcctType { get; }
        enumAcctState State { get; }
        bool PermedForForex { get; }
        bool PermedForEquities { get; }
        bool PermedForCADEquities { get; }
        bool PermedForFutures { get; }
        bool PermedForOptions { get; }
        double CurrentEquity { get; }
        double CurrentExcess { get; }
        double MMRUsed { get; }
        double DailyRealizedPL { get; }
    }

    public class MbtAccount : IMbtAccount
    {
        public string Account { get; set; }
        public string DisplayName { get; set; }
        public string BaseCurrency { get; set; }
        public int AcctType { get; set; }
        public enumAcctState State { get; set; }
        public bool PermedForForex { get; set; }
        public bool PermedForEquities { get; set; }
        public bool PermedForCADEquities { get; set; }
        public bool PermedForFutures { get; set; }
        public bool PermedForOptions { get; set; }
        public double CurrentEquity { get; set; }
        public double CurrentExcess { get; set; }
        public double MMRUsed { get; set; }
        public double DailyRealizedPL { get; set; }
        public bool Demo { get; set; }

        public bool IsDemoAccount()
        {
            return Demo;
        }
    }

    public class MbtPosition
    {
        public MbtAccount Account { get; set; }
        public string Symbol { get; set; }
        public double AveragePrice2 { get; set; }
        public int AggregatePosition { get; set; }
    }

    /// <summary>
    /// One order record: the open order's current state, or one event of the order history.
    /// </summary>
    public class MbtOrderRecord
    {
        public MbtAccount Account { get; set; }
        public string OrderNumber { get; set; }
        public string Token { get; set; }
        public string Symbol { get; set; }
        public DateTime UTCDateTime { get; set; }
        public int BuySell { get; set; }
        public int OrderType { get; set; }
        public int TimeInForce { get; set; }
        public int Quantity { get; set; }
        public int SharesFilled { get; set; }
        public double Price { get; set; }
        public double StopPrice { get; set; }
    }

    public class MbtOpenOrder : MbtOrderRecord
    {
        public string CurrentEvent { get; set; }
    }

    public class MbtOrderHistory : MbtOrderRecord
    {
        public string Event { get; set; }
        public string Message { get; set; }
        public double Commission { get; set; }
    }

    public class MbtAccounts : List<MbtAccount>
    {
        public event Action<MbtAccount> Loaded;

        public void LoadAll()
        {
            foreach (var account in this.Where(a => a.State != enumAcctState.enumStateLoaded))
            {
                account.State = enumAcctState.enumStateLoaded;
                Loaded?.Invoke(account);
            }
        }
    }

    public class MbtOpenOrders : List<MbtOpenOrder>
    {
        public MbtOpenOrder FindByOrderNumber(string orderNumber)
        {
            return this.FirstOrDefault(o => o.OrderNumber == orderNumber);
        }

        public void CancelAll(MbtAccount account)
        {
            if (this.Any(o => o.Account == account))
                throw new InvalidOperationException(MbtOrderClient.NotConnected);
        }
    }

    public class MbtOrderClient
    {
        internal const string NotConnected = "Not connected to the order server";

        public MbtAccounts Accounts { get; } = new MbtAccounts();
        public MbtOpenOrders OpenOrders { get; } = new MbtOpenOrders();
        public List<MbtPosition> Positions { get; } = new List<MbtPosition>();
        public List<MbtOrderHistory> OrderHistories { get; } = new List<MbtOrderHistory>();

        public event Action<MbtAccount> OnAccountLoaded
        {
            add { Accounts.Loaded += value; }
            remove { Accounts.Loaded -= value; }
        }
        public event Action<MbtOrderHistory> OnHistoryAdded;
        public event Action<MbtPosition> OnPositionAdded;
        public event Action<MbtPosition> OnPositionUpdated;
        public event Action<MbtAccount> OnBalanceUpdate;

        public bool Submit(int buySell, int quantity, string symbol, double price, double stopPrice, int timeInForce,
            int orderFamily, int orderType, int routingStrategy, int expiration, MbtAccount account, string route,
            string holding, int autoCancelVolume, double trailingStop, DateTime permitFrom, DateTime permitTo,
            int held, int oca, int variance, string ocaTag, int sliceSize, double volatility, int volatilityType,
            string marketMaker, bool rthOverride, ref string token)
        {
            token = NotConnected;
            return false;
        }

        public bool Replace(string orderNumber, int quantity, int displayQuantity, int orderType, int timeInForce,
            double price, double stopPrice, double trailStop, double reverseStop, int variance, int peg, bool locked,
            ref string error)
        {
            error = NotConnected;
            return false;
        }

        public bool Cancel(string orderNumber, ref string error)
        {
            error = NotConnected;
            return false;
        }

        public void Disconnect()
        {
        }
    }
}
