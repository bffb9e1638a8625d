using EventPayloads;
using ymSY1693WRPFVlvMpjr;

namespace EventHandling
{
	/// <summary>
	/// The thirteen handlers differ only in name; each takes the same EventPayload type, so the
	/// method chosen is what tells events apart.
	/// </summary>
	internal interface IEventSink : IEventBase
	{
		void HandleFirst(EventPayload payload);

		void HandleSecond(EventPayload payload);

		void HandleThird(EventPayload payload);

		void HandleFourth(EventPayload payload);

		void HandleFifth(EventPayload payload);

		void HandleSixth(EventPayload payload);

		void HandleSeventh(EventPayload payload);

		void HandleEighth(EventPayload payload);

		void HandleNinth(EventPayload payload);

		void HandleTenth(EventPayload payload);

		void HandleEleventh(EventPayload payload);

		void HandleTwelfth(EventPayload payload);

		void HandleThirteenth(EventPayload payload);
	}
}
