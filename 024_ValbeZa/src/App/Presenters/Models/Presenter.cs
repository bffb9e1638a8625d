using PhotoImages;
using Newtonsoft.Json;
using AccountShapes;

namespace App.Presenters.Models
{
	/// <summary>
	/// Name and PhotoUrl come from JSON; Photo is ignored by the serializer and must be set
	/// separately.
	/// </summary>
	internal sealed class Presenter : ModelBase
	{
		/// <summary>
		/// Publisher user name.
		/// </summary>
		[JsonProperty("name")]
        public string Name { get; set; }

		/// <summary>
		/// Loaded user photo.
		/// </summary>
		[JsonIgnore]
        public PhotoImage Photo { get; set; }

		/// <summary>
		/// Url of user photo.
		/// </summary>
		[JsonProperty("photo")]
        public string PhotoUrl { get; set; }
	}
}
