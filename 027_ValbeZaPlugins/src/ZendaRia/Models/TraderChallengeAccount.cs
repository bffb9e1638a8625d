/*
 * A model of one trader challenge account: its number, nullable status and currency, size, level,
 * last update time, position size limit, daily loss flag, challenge dates, futures data access and
 * a variant. Number has no setter and comes from the constructor. GetAvailableExposure reads the
 * position size limit field directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    public class TraderChallengeAccount
    {
        private readonly string number;
        public string Number
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Nullable, so an account whose status is not known holds null instead of an enum value.
        /// </summary>
        private TraderChallengeStatus? status;

        public TraderChallengeStatus? Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string displayStatus;

        public string DisplayStatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Nullable for the same reason as status: null means no currency is known.
        /// </summary>
        private Currencies? currency;

        public Currencies? Currency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private long accountSize;

        public long AccountSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string currentLevel;

        public string CurrentLevel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Nullable, so null means no update time has been recorded.
        /// </summary>
        private DateTime? lastUpdated;

        public DateTime? LastUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Null means no limit is known. GetAvailableExposure turns null into 0, so with 2.5 set it
        /// returns 2.5 and with nothing set it returns 0. Callers of that method cannot tell a
        /// missing limit from a limit of 0.
        /// </summary>
        private double? positionSizeLimit;

        public double? PositionSizeLimit
        {
            // These accessors read and write the backing field directly, so a value set here is
            // the value GetAvailableExposure sees.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return positionSizeLimit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { positionSizeLimit = value; }
        }

        /// <summary>
        /// The challenge's dates (breached, passed, expiration); MinValue while not reached.
        /// </summary>
        public TraderChallengeProperties ChallengeProperties { get; } = new TraderChallengeProperties();

        /// <summary>
        /// Whether today's losses have reached the challenge's daily limit.
        /// </summary>
        public bool DailyLossLimitExceeded { get; set; }

        /// <summary>
        /// The exposure the account may still take: its position size limit, none when no limit is known.
        /// </summary>
        public double GetAvailableExposure() => positionSizeLimit ?? 0;

        private bool canObserveFuturesData;

        public bool CanObserveFuturesData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        private string variant;

        public string Variant
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// accountNumber is the only input. Because Number has no setter, the account's number is
        /// fixed once the object is built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TraderChallengeAccount(string accountNumber)
        {
        }

        /// <summary>
        /// Overrides object.ToString, which WinForms list controls and string interpolation call to
        /// get an object's display text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetStatusText()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetAccountSizeText()
        {
            return null;
        }
    }
}
