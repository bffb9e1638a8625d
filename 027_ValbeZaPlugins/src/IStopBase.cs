/*
 * A stop escort with soft, hard and initial stop states and their tick distances, a wait before
 * the first trail, a deviation in ticks and a Reset.
 */
namespace ValbeZa.Plugins
{
	public interface IStopBase : IEscortBase
	{
		void SetIsStoftStop(bool isSoftStop);
		bool IsSoftStop();
		bool IsInitialStop();
		void Reset();

		int InitialStopTicks { get; set; }
		int SoftStopTicks { get; set; }
		int HardStopTicks { get; set; }
		bool IsFixStop { get; }
		bool CalculateOnPriceChange { get; }
		bool OverridePreviousStop { get; set; }
		double WaitBeforeFirstTrail { get; }
		WaitType WaitType { get; }
		int StopDeviationTicks { get; }
	}
}
