/*
 * Event data that carries one persistent level-1 quote in a field set only at construction.
 */
namespace ValbeZa.Plugins
{
	using System;
    

    [Serializable]
	public class Level1QuoteEventArgs : EventArgs
	{
		public readonly PersistentLevel1Quote TickData;

		public Level1QuoteEventArgs(PersistentLevel1Quote quote)
		{			
            TickData = quote;

		}
	}
}
