using Newtonsoft.Json;

namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals
{
	/// <summary>
	/// Maps the "id" and "name" JSON fields of the place where a shared signal was created.
	/// </summary>
	public class ZendaRiaSharedSignalPlace
	{
		/// <summary>
		/// Identification of the place in our database.
		/// </summary>
		[JsonProperty("id")]
        public long Id { get; set; }

		/// <summary>
		/// Name of the place where the signal was created.
		/// </summary>
		[JsonProperty("name")]
        public string Name { get; set; }
	}
}
