/*
 * Carries the data, bind_scroll_handler and last_time_scope JSON values as two strings and a bool.
 */
using Newtonsoft.Json;

namespace ScrollState
{
	internal sealed class ScrollState2
	{
		private string data;

		private bool bindScrollHandler;

		private string lastTimeScope;

		[JsonProperty("data")]
		public string Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}

		[JsonProperty("bind_scroll_handler")]
		public bool BindScrollHandler
		{
			get
			{
				// Returns true whatever was assigned, so any JSON written from this object sends
				// bind_scroll_handler as true.
				return true;
			}
			set
			{
				this.bindScrollHandler = value;
			}
		}

		[JsonProperty("last_time_scope")]
		public string LastTimeScope
		{
			get
			{
				return this.lastTimeScope;
			}
			set
			{
				this.lastTimeScope = value;
			}
		}
	}
}
