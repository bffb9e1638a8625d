using System;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace AlertPlugins
{
    /// <summary>
    /// This template serves as the basis for managed alerts.
    /// </summary>
    internal abstract class AlertBase : IAlert
    {
		#region unused

		public int Id { get; set; }
		public bool Is2SendEMail { get; set; }
		public bool Is2ShowPopup { get; set; }
		public bool IsSoundEnabled { get; set; }
		public bool IsMobileNotification { get; set; }
		public DateTime LastTriggerTime { get; set; } 

		#endregion

		public string Parameter { get; set; }
        public string Sound { get; set; }
        public string EMailAddress { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// The alert as the advanced alerts editor lists it.
        /// </summary>
        public abstract string Message { get; }
        public abstract DateTime EventDateTime { get; }
        public abstract bool Fired { get; }
        public bool IsDataBasedAlert => !IsTimeBasedAlert;
        public bool IsTimeBasedAlert => this is ITimeAlert;

        public void DeleteAlert()
        {
            IsActive = false;
        }

        /// <summary>
        /// Internal, so only types in this assembly can derive from this base.
        /// </summary>
        internal AlertBase()
        {
        }

        /// <summary>
        /// Two alerts are the same when they are of one type and have one id.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AlertBase;
            return other != null && other.GetType() == GetType() && other.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
