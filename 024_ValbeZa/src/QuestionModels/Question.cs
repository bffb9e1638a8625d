using System;
using ValbeZa.Plugins.Json;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Questions;
using Newtonsoft.Json;
using QuestionModels;

namespace QuestionModels
{
    /// <summary>
    /// Question as received from the service; nested owner, answer and cancellation stay null when
    /// their keys are absent.
    /// </summary>
    sealed class Question
    {
        private long _id;
        private String _content;
        private ZendaRiaQuestionStatus _status;
        private DateTime _createdAt;
        private QuestionOwners.QuestionOwner _owner;
        private QuestionAnswers.QuestionAnswer _answer;
        private QuestionCancellations.QuestionCancellation _cancel;
        /// <summary>
        /// Nullable so an absent or null "privacy" value deserializes without error.
        /// </summary>
        private ZendaRiaQuestionPrivacy? _privacy;

        public Question()
        {

        }

        /// <summary>
        /// ID of the question
        /// </summary>
        [JsonProperty("id")]
        public long Id { get { return this._id; } set { this._id = value; } }

        /// <summary>
        /// Body of the question
        /// </summary>
        [JsonProperty("content")]
        public string Content { get { return this._content; } set { this._content = value; } }

        /// <summary>
        /// Status of the question
        /// </summary>
        [JsonProperty("status")]
        public ZendaRiaQuestionStatus Status { get { return this._status; } set { this._status = value; } }

        /// <summary>
        /// Creation timestamp of the question
        /// </summary>
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get { return this._createdAt; } set { this._createdAt = value; } }

        /// <summary>
        /// Who wrote the question
        /// </summary>
        [JsonProperty("owner")]
        public QuestionOwners.QuestionOwner Owner { get { return this._owner; } set { this._owner = value; } }

        /// <summary>
        /// Who answered the question
        /// </summary>
        [JsonProperty("answer")]
        public QuestionAnswers.QuestionAnswer Answer { get { return this._answer; } set { this._answer = value; } }

        /// <summary>
        /// Who cancelled the question
        /// </summary>
        [JsonProperty("cancel")]
        public QuestionCancellations.QuestionCancellation Cancel { get { return this._cancel; } set { this._cancel = value; } }

        /// <summary>
        /// Privacy setting of the question
        /// </summary>
        [JsonConverter(typeof(StringCamelCaseEnumConverter))]
        [JsonProperty("privacy")]
        public ZendaRiaQuestionPrivacy? Privacy { get { return this._privacy; } set { this._privacy = value; } }


        /// <summary>
        /// Not serialized and always true, whatever the status or cancellation holds.
        /// </summary>
        [JsonIgnore]
        public bool IsActive { get { return true; } }
    }
}
