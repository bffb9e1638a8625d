using System;

namespace BlackScholesFormula
{
    /// <summary>
    /// Black-Scholes price and greeks of a European option on an underlying paying a continuous
    /// dividend yield. Time to maturity is in years, volatility, rate and yield are fractions
    /// (0.2 for 20 %). Vega is the change for one volatility point (0.01) and theta the change for
    /// one calendar day, as datafeeds quote them next to which the results are plotted.
    /// </summary>
    public class BlackScholes
    {
        private const double DaysPerYear = 365.0;

        private readonly double _spot;
        private readonly double _strike;
        private readonly double _time;
        private readonly double _volatility;
        private readonly double _rate;
        private readonly double _dividendYield;
        private readonly bool _isCall;
        private readonly double _d1;
        private readonly double _d2;

        public BlackScholes(double spot, double strike, double time, double volatility, double rate, double dividendYield, bool isCall)
        {
            _spot = spot;
            _strike = strike;
            _time = time;
            _volatility = volatility;
            _rate = rate;
            _dividendYield = dividendYield;
            _isCall = isCall;

            double volSqrtTime = volatility * Math.Sqrt(time);
            _d1 = (Math.Log(spot / strike) + (rate - dividendYield + volatility * volatility / 2) * time) / volSqrtTime;
            _d2 = _d1 - volSqrtTime;
        }

        private double DividendDiscount
        {
            get { return Math.Exp(-_dividendYield * _time); }
        }

        private double RateDiscount
        {
            get { return Math.Exp(-_rate * _time); }
        }

        public double GetOptionPrice()
        {
            if (_isCall)
                return _spot * DividendDiscount * Cnd(_d1) - _strike * RateDiscount * Cnd(_d2);
            return _strike * RateDiscount * Cnd(-_d2) - _spot * DividendDiscount * Cnd(-_d1);
        }

        public double GetDelta()
        {
            return _isCall ? DividendDiscount * Cnd(_d1) : -DividendDiscount * Cnd(-_d1);
        }

        public double GetGamma()
        {
            return DividendDiscount * Pdf(_d1) / (_spot * _volatility * Math.Sqrt(_time));
        }

        public double GetVega()
        {
            return _spot * DividendDiscount * Pdf(_d1) * Math.Sqrt(_time) / 100;
        }

        public double GetTheta()
        {
            double decay = -_spot * DividendDiscount * Pdf(_d1) * _volatility / (2 * Math.Sqrt(_time));
            double theta = _isCall
                ? decay - _rate * _strike * RateDiscount * Cnd(_d2) + _dividendYield * _spot * DividendDiscount * Cnd(_d1)
                : decay + _rate * _strike * RateDiscount * Cnd(-_d2) - _dividendYield * _spot * DividendDiscount * Cnd(-_d1);
            return theta / DaysPerYear;
        }

        private static double Pdf(double x)
        {
            return Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
        }

        /// <summary>
        /// Cumulative standard normal distribution (Abramowitz and Stegun 26.2.17, error below 7.5e-8).
        /// </summary>
        private static double Cnd(double x)
        {
            double k = 1 / (1 + 0.2316419 * Math.Abs(x));
            double poly = k * (0.319381530 + k * (-0.356563782 + k * (1.781477937 + k * (-1.821255978 + k * 1.330274429))));
            double tail = Pdf(x) * poly;
            return x >= 0 ? 1 - tail : tail;
        }
    }
}
