/*
 * Keeps the last-used sharing sources as three named string properties plus a get and set pair
 * keyed by network name.
 */
namespace ValbeZa.Plugins
{
	public interface ISharingSettings
	{
		string ZendaRiaLastSharingSources { get; set; }
		string TwitterLastSharingSources { get; set; }
		string FacebookLastSharingSources { get; set; }

		string GetLastSharingSources(string name);

		void SetLastSharingSources(string name, string channels);
	}
}
