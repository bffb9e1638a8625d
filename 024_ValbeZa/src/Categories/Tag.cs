/*
 * Maps a tag's numeric id and its name to the JSON keys id and name.
 */
using System;
using Newtonsoft.Json;

namespace Categories
{
    class Tag
    {
        private long _id;
        private String _name;

		   [JsonProperty("id")]
		   public long Id { get { return this._id; } set { this._id = value; } }

		   [JsonProperty("name")]
		   public String Name { get { return this._name; } set { this._name = value; } }
    }
}
