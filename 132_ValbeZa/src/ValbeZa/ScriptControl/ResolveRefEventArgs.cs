/*
 * Event data that holds a single text message in a public field.
 */
using System;
using System.Runtime.CompilerServices;


namespace ValbeZa.ScriptControl
{
    public class ResolveRefEventArgs : EventArgs
    {
        public String Message;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResolveRefEventArgs(string message)
        {
            this.Message = message;
        }
    }
}
