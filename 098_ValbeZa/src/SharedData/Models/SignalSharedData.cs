using ZendaRiaServices=ValbeZa.ZendaRia.ZendaRiaServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Threading.Tasks;

namespace SharedData.Models
{
	/// <summary>
	/// Shared signal tied to an instrument; FromSharedData builds one from a community shared-data
	/// record.
	/// </summary>
	internal class SignalSharedData:SharedData.Base.SharedInstrumentDataBase
	{
		private SignalSharedData(ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaSignal signal)
			:base(provider,sharingSource,signal)
		{
			Name=signal.Name;
			Instrument=signal.Instrument;
			TimeFrame=signal.TimeFrame;
		}
		public override int RevisionVersion{get => 1;}
		protected IZendaRiaSignal GetSignal(){return (IZendaRiaSignal)Data;}
		public SignalType Kind(){return GetSignal().Direction;}
		/// <summary>
		/// Nullable because a signal may carry no limit price.
		/// </summary>
		public double? Limit(){return GetSignal().Price;}
		public string Name{get;}
		public static ISharedData FromSharedData(ICore core,ISharedDataProvider provider,ISharingSource sharingSource,ZendaRiaServices.Models.IZendaRiaSharedData data)
		{
			// Only a signal makes signal data; its instrument and time frame come with it.
			var signal=data as IZendaRiaSignal;
			return signal==null?null:new SignalSharedData(provider,sharingSource,signal);
		}
		/// <summary>
		/// The signal's own colour; without one, the colour its meta tags give once processed.
		/// </summary>
		public override Color Color{get=>GetSignal().Color.IsEmpty?base.Color:GetSignal().Color;}
		public override DateTime CreateTimestamp{get=>GetSignal().Timestamp;}
		public override long PostId{get=>GetSignal().PostId;}
		public override Uri PostUrl{get=>GetSignal().PostUrl;}
		public override Task ProcessSharedDataAsync(IChart chart){return base.ProcessSharedDataAsync(chart);}
		/// <summary>
		/// One tag: the signal's label, with its colour as the back colour the symbol colour is taken from.
		/// </summary>
		protected override List<MetaTag> GetMetaTags()
		{
			var tag=new MetaTag{Name="signal",DisplayName=Name,Value=BuildLabel()};
			tag.Metadata["backColor"]=Color;
			return new List<MetaTag>{tag};
		}
		public override string ToString(){return BuildLabel();}
		/// <summary>
		/// E.g. "Breakout: Long @ 101.5" (no price for a signal without one).
		/// </summary>
		public string BuildLabel(){return Limit().HasValue?$"{Name}: {Kind()} @ {Limit()}":$"{Name}: {Kind()}";}
		/// <summary>
		/// The signal's key: its post, name and time, e.g. the tag of its drawing.
		/// </summary>
		public string BuildKey(){return $"ZendaRiaSignal|{PostId}|{Name}|{CreateTimestamp.Ticks}";}
	}
}
