/*
 * Holds a strike and an expiry date through plain getters and setters, with no validation.
 */
using System;

namespace QuoteSnapshots
{
    internal class QuoteSnapshot
    {
        private double strike;
        private DateTime expiry;

        public double GetStrike() => strike;

        public void SetStrike(double value) => strike = value;

        public DateTime GetExpiry() => expiry;

        public void SetExpiry(DateTime value) => expiry = value;
    }
}
