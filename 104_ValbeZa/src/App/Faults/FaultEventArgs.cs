/*
 * Event data that carries one exception: the parameterless constructor leaves Fault null, so
 * handlers see an exception only once the raiser assigns the property.
 */
namespace App.Faults
{
	internal class FaultEventArgs : System.EventArgs
	{
		private System.Exception fault;

		/// <summary>
		/// The setter stores any value as given, null included, and it can be replaced after
		/// construction.
		/// </summary>
		public System.Exception Fault
		{
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return fault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set
        {
            fault = value;
        }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FaultEventArgs()
        {
        }
	}
}
