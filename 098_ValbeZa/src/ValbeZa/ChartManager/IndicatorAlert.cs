/*
 * Holds one alert tied to an indicator plot: its delivery options (email, popup, sound, mobile),
 * trigger time, state and price, exposed through the IAlert members. Settings meant to persist are
 * XML attributes, while runtime links such as the controller, chart line and instrument are
 * ignored by the serializer. The internal constructor links an alert to its controller and creates
 * its chart line with the given action. The public parameterless one leaves those links null.
 * Equality, hashing and ordering all rest on Id alone, and CleanUp disposes the chart line.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
	[Serializable]
	public class IndicatorAlert : IIndicatorAlert, IAlert, IComparable
	{
		private string indicatorFullName;
		private int id;
		private bool is2SendEMail;
		private string eMailAddress;
		private bool is2ShowPopup;
		private bool isSoundEnabled;
		private bool isMobileNotification;
		private DateTime lastTriggerTime;
		private string parameter;
		private ValbeZa.Plugins.IInstrument instrument;
		private bool isActive;
		private string sound;
		private bool shouldUpdate;
		private ChartAlertController manager;
		private bool isPending;
		private double price;
		private ValbeZa.Plugins.PriceAlertState state;
		private string reason;
		private double currentPrice;
		private int plotIndex;
		private string indicatorId;
		private ChartIndicatorHosts.ChartIndicatorHost alertSource;
		[XmlAttribute]
		public int Id
		{
			get;
			set;
		}
		[XmlAttribute]
		public bool Is2SendEMail
		{
			get;
			set;
		}
		/// <summary>
		/// Written and read under the attribute name "EMailAdress", so changing that string would
		/// stop saved alerts from loading their address.
		/// </summary>
		[XmlAttribute("EMailAdress")]
		public string EMailAddress
		{
			get;
			set;
		}
		[XmlAttribute]
		public bool Is2ShowPopup
		{
			get;
			set;
		}
		[XmlAttribute]
		public bool IsSoundEnabled
		{
			get;
			set;
		}
		[XmlAttribute]
		public bool IsMobileNotification
		{
			get;
			set;
		}
		[XmlAttribute]
		public DateTime LastTriggerTime
		{
			get
			{
				return lastTriggerTime;
			}
			set
			{
				lastTriggerTime = value;
			}
		}
		[XmlAttribute]
		public string Parameter
		{
			get;
			set;
		}
		/// <summary>
		/// Like every XmlIgnore member, this is not saved, so it is null or default after loading
		/// until set again.
		/// </summary>
		[XmlIgnore]
		public ValbeZa.Plugins.IInstrument Instrument
		{
			get;
			set;
		}
		[XmlAttribute]
		public bool IsActive
		{
			get;
			set;
		}
		[XmlAttribute]
		public double Price
		{
			get;
			set;
		}
		[XmlAttribute]
		public ValbeZa.Plugins.PriceAlertState State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}
		[XmlAttribute]
		public string Reason
		{
			get;
			set;
		}
		[XmlAttribute]
		public string Sound
		{
			get;
			set;
		}
		[XmlIgnore]
		internal ChartIndicatorHosts.ChartIndicatorHost AlertSource
		{
			get
			{
				return alertSource;
			}
		}
		[XmlAttribute]
		public int PlotIndex
		{
			get;
			set;
		}
		[XmlAttribute]
		public string IndicatorId
		{
			get;
			set;
		}
		[XmlIgnore]
		public DRASALIA.ChartPriceAlert ChartAlert
		{
			get;
			private set;
		}
		[XmlIgnore]
		public bool ShouldUpdate
		{
			get;
			set;
		}
		/// <summary>
		/// Returns the stored Price, not a live quote.
		/// </summary>
		[XmlIgnore]
		public double CurrentPrice
		{
			get
			{
				return Price;
			}
		}
		[XmlIgnore]
		internal string description
		{
			get
			{
				return null;
			}
		}
		[XmlAttribute]
		public string IndicatorFullName
		{
			get;
			set;
		}
		[XmlIgnore]
		internal ChartAlertController Manager
		{
			get;
			set;
		}
		[XmlIgnore]
		internal bool IsPending
		{
			get;
			set;
		}
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; alerts made this way have no
		/// Manager and no ChartAlert.
		/// </summary>
		public IndicatorAlert()
		{
		}

		internal IndicatorAlert(ChartAlertController manager, int id, string indicatorId, int plotIndex, DRASALIA.ChartPriceAlert.ActionDelegate action)
		{
			Manager = manager;
			Id = id;
			IndicatorId = indicatorId;
			PlotIndex = plotIndex;
			// The alert's line on the chart stands at its price; the line's move, cancel and properties go to the action.
			ChartAlert = new DRASALIA.ChartPriceAlert(Price);
			ChartAlert.Action += action;
		}

		public bool CheckOnUpdate()
		{
			return true;
		}

		public void UpdateIndicator()
		{
		}

		/// <summary>
		/// Orders by Id, so Id 3 against Id 7 gives -1. Null or any other type gives 1, which sorts
		/// this alert after them.
		/// </summary>
		public int CompareTo(object obj)
		{
			return obj is IndicatorAlert other ? Id.CompareTo(other.Id) : 1;
		}

		/// <summary>
		/// Only Id counts: two alerts with Id 5 but different prices are equal, which matches
		/// GetHashCode returning Id.
		/// </summary>
		public override bool Equals(object obj)
		{
			return obj is IndicatorAlert other && other.Id == Id;
		}

		public override int GetHashCode()
		{
			return Id;
		}

		/// <summary>
		/// The null-conditional dispose and the reset to null mean a second call, or a call on a
		/// deserialized alert, does nothing.
		/// </summary>
		public void CleanUp()
		{
			ChartAlert?.Dispose();
			ChartAlert = null;
		}

		public string Message => Reason ?? string.Empty;

		public DateTime EventDateTime => LastTriggerTime;

		/// <summary>
		/// True only when State is Activated; every other state reports not fired.
		/// </summary>
		public bool Fired => State == PriceAlertState.Activated;

		public bool IsDataBasedAlert => true;

		public bool IsTimeBasedAlert => false;

		/// <summary>
		/// Only clears IsActive; the chart line stays until CleanUp.
		/// </summary>
		public void DeleteAlert()
		{
			IsActive = false;
		}
	}
}
