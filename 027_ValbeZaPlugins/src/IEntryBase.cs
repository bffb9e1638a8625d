/*
 * Extends an escort with entry behavior: long and short values, break-even settings, and a family
 * of stop and target escorts. Each escort is read through a getter that takes a setup manager and
 * an analyzer session, and is replaced through a matching setter. Further members report the entry
 * price, validity, quality, minimum bars and order type, and send signal email or mobile
 * notifications, each paired with a flag property of the same subject.
 */
namespace ValbeZa.Plugins
{
    #region Using Directives

    

    #endregion

    public interface IEntryBase : IEscortBase
    {
        // ReSharper disable InconsistentNaming
            void Reset();

            void SetOutPutValues();

            void SetLong(double value);

            void SetShort(double value);

            /// <summary>
            /// Break-even settings come as two pairs: each numeric value has a companion type
            /// property next to it.
            /// </summary>
            double BreakEvenAfterNRisks
            {
                get;
                set;
            }

            BreakEvenAfterNType BreakEvenAfterNType
            {
                get;
                set;
            }

            double BreakEvenTickDifference
            {
                get;
                set;
            }

            BreakEvenTickDifferenceType BreakEvenTickDifferenceType
            {
                get;
                set;
            }

            /// <summary>
            /// Property form of the target escort, beside GetTargetEscort, which takes a setup
            /// manager and an analyzer session.
            /// </summary>
            ITargetBase TargetEscort { get; }
        // ReSharper restore InconsistentNaming

        IStopBase GetInitialStopEscort(object setupManager, string analyzerSession);

        IStopBase GetHardStopEscort(object setupManager, string analyzerSession);

        IStopBase GetSoftStopEscort(object setupManager, string analyzerSession);

        ITargetBase GetTargetEscort(object setupManager, string analyzerSession);

        IStopBase GetStopTargetStopEscort(object setupManager, string analyzerSession);

        void SetInitialStopEscort(IStopBase hardStop);

        void SetHardStopEscort(IStopBase hardStop);

        void SetSoftStopEscort(IStopBase softStop);

        void SetTargetEscort(ITargetBase target);

        void SetStopTargetStopEscort(IStopBase stopTargetStop);

        bool IsReversalEscort();

        void BackUpStrategies();

        int GetMinimumBars();

        double GetEntryPrice();

        bool IsEntryEscort();

        bool Automated { get; }

        string GetSoundName();

        int GetOccured(int barsAgo);

        bool PerformBarUpdate();

        bool IsEntryValid();

        bool IsAddAndReduceEscort();

        bool IsHighQuality();

        int GetQualityCounter();

        OrderType OrderType { get; }

        bool SendSignalMail { get; }

        void SendSignalEmail();

        bool SendSignalMobileNotification { get; }

        void SendMobileNotification();

        /// <summary>
        /// Risk is given both as a percent and as an amount.
        /// </summary>
        double SpecificRiskPercent{ get; }

        double SpecificRiskAmount{ get; }
    }
}
