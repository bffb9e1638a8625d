/*
 * Lets a caller block until reference data arrives. The event is public so the receiving side can
 * store a RefDataInfo and set the event. WaitForData then waits on that event.
 */
using com.omnesys.rapi;
using System;
using System.Threading;

namespace RefData
{
   internal sealed class RefDataWaiter : IDisposable
   {
      private bool isDisposing;

      public readonly AutoResetEvent refDataReceived;

      private RefDataInfo refDataInfo;

      public RefDataWaiter()
      {
         this.refDataReceived = new AutoResetEvent(false);
      }

      private bool IsDisposing() => this.isDisposing;

      private void SetDisposing(bool value) => this.isDisposing = value;

      public RefDataInfo GetRefDataInfo() => this.refDataInfo;

      public void SetRefDataInfo(RefDataInfo info) => this.refDataInfo = info;

      public void Dispose()
      {
         // Marks the waiter as disposing and releases the event under a lock on the instance.
         // After this, waiting on the disposed handle throws.
         lock(this)
         {
            this.SetDisposing(true);
            this.refDataReceived.Dispose();
            GC.SuppressFinalize(this);
         }
      }

      /// <summary>
      /// Waits at most 10 seconds and returns false on timeout. Being auto-reset, the event clears
      /// itself after releasing one waiter.
      /// </summary>
      internal bool WaitForData() => this.refDataReceived.WaitOne(10000);
   }
}
