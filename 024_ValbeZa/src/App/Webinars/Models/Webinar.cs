using System;
using System.Collections.Generic;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Webinars;
using WebinarParts;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NlqG4jFYr7kwOCqFeoC;
using zfmTcl1A2NZrW39GjGu;
using zHpeNW4KbnWU2pVUFCA;

namespace App.Webinars.Models
{
	/// <summary>
	/// JSON model of a webinar; every mapped field may be absent, so nullable members stay null
	/// when missing.
	/// </summary>
	internal class Webinar
	{
		/// <summary>
		/// Identification of the webinar in our database.
		/// </summary>
		[JsonProperty("id")]
		public long Id { get; set; }

		/// <summary>
		/// Always returns null; callers must handle a missing summary.
		/// </summary>
		public string GetSummary()
		{
			// No fields are read here, so the result never depends on the webinar's data.
			return null;
		}

		/// <summary>
		/// Name of the webinar.
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// General description of the webinar.
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }


		/// <summary>
		/// Picture of the webinar.
		/// </summary>
		[JsonProperty("picture")]
		public WebinarPicture Picture { get; set; }

		/// <summary>
		/// Exact date and time when webinar had started.
		/// </summary>
		[JsonProperty("started_at")]
		public DateTime? StartedAt { get; set; }

		/// <summary>
		/// Exact date and time when webinar had end.
		/// </summary>
		[JsonProperty("ended_at")]
		public DateTime? EndedAt { get; set; }

		/// <summary>
		/// Calculates difference between started_at and ended_at properties.
		/// Null if at least one field is missing.
		/// </summary>
		[JsonIgnore]
		public TimeSpan? Duration => EndedAt != null && StartedAt != null ? (TimeSpan?)(EndedAt.Value - StartedAt.Value) : null;


		/// <summary>
		/// Gets participants count for webinar.
		/// </summary>
		[JsonProperty("participants")]
		public int? Participants { get; set; }


		/// <summary>
		/// Gets webinar status.
		/// </summary>
		[JsonProperty("status")]
		[JsonConverter(typeof(StringEnumConverter))]
		public ZendaRiaWebinarStatus Status { get; set; }


		/// <summary>
		/// Detailed information of webinar owner.
		/// </summary>
		[JsonProperty("owner")]
		public WebinarOwner Owner { get; set; }

		/// <summary>
		/// Collection of supported languages of webinar.
		/// </summary>
		[JsonProperty("languages")]
		public List<WebinarLanguage> Languages { get; set; }


		/// <summary>
		/// Count of likes of the webinar.
		/// </summary>
		[JsonProperty("likes")]
		public int? Likes { get; set; }


		/// <summary>
		/// Provides knowledge that the webinar is in my webinars.
		/// </summary>
		[JsonProperty("im_participant")]
		public bool IsParticipant { get; set; }


		/// <summary>
		/// Details of current execution.
		/// </summary>
		[JsonProperty("execution")]
		public ExecutionInfo Execution { get; set; }

		/// <summary>
		/// List of notable executions.
		/// </summary>
		[JsonProperty("executions")]
		public List<ExecutionInfo> Executions { get; set; }


		/// <summary>
		/// Gets webinar technology.
		/// </summary>
		[JsonProperty("technology")]
		public string Technology { get; set; }

		/// <summary>
		/// Gets webinar technology url.
		/// </summary>
		[JsonProperty("technology_url")]
		public string TechnologyUrl { get; set; }

		/// <summary>
		/// Provides knowledge if video can be started or join, by default true.
		/// </summary>
		[JsonIgnore]
		public bool IsActive => true;
	}
}
