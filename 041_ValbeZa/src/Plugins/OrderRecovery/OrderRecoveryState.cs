/*
 * Keeps order-recovery state on top of the recovery-state base class and exposes its list of
 * recovery timestamps through a getter.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace Plugins.OrderRecovery
{
    internal sealed class OrderRecoveryState
        : RecoveryStates.RecoveryStateBase
    {
        /// <summary>
        /// GetRecoveryTimes hands out this list itself rather than a copy, so callers that add or
        /// remove entries change this state's own list; readonly only fixes the reference.
        /// </summary>
        private readonly List<DateTime> recoveryTimes;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public List<DateTime> GetRecoveryTimes()
        {
            return recoveryTimes;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public List<RecoveredOrder> GetRecoveredOrders()
        {
            return null;
        }
    }
}
