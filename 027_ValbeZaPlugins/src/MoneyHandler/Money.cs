using System;

namespace ValbeZa.Plugins.MoneyHandler
{
    /// <summary>
    /// An amount in a currency. Sums and differences are kept in the currency of the left
    /// operand; the right one is converted with the core's currency factors when it differs.
    /// </summary>
    public class Money
    {
        public static readonly Money Zero = new Money();

        public Money()
        {
        }

        public Money(Currencies currency)
        {
            Currency = currency;
        }

        public Money(decimal amount, Currencies currency)
        {
            Amount = amount;
            Currency = currency;
        }

        public decimal Amount { get; }

        public Currencies Currency { get; }

        /// <summary>
        /// The amount rounded to cents.
        /// </summary>
        public double RoundedAmount => (double)System.Math.Round(Amount, 2);

        public Money ConvertToCurrency(Currencies currency)
        {
            if (currency == Currency)
                return this;

            decimal factor = CoreInstanse.Current.CurrenciesFactorsProvider.GetFactor(Currency, currency);
            return new Money(Amount * factor, currency);
        }

        public static Money operator +(Money left, Money right)
        {
            return new Money(left.Amount + right.ConvertToCurrency(left.Currency).Amount, left.Currency);
        }

        public static Money operator -(Money left, Money right)
        {
            return new Money(left.Amount - right.ConvertToCurrency(left.Currency).Amount, left.Currency);
        }

        public override string ToString()
        {
            return Amount + " " + Currency;
        }
    }
}
