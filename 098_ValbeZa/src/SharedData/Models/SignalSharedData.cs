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
		public override int RevisionVersion{get => 1;}
		protected IZendaRiaSignal GetSignal(){return null;}
		public SignalType Kind(){return default(SignalType);}
		/// <summary>
		/// Nullable because a signal may carry no limit price.
		/// </summary>
		public double? Limit(){return null;}
		public string Name{get;}
		public static ISharedData FromSharedData(ICore core,ISharedDataProvider provider,ISharingSource sharingSource,ZendaRiaServices.Models.IZendaRiaSharedData data)
		{
			return null;
		}
		public override Color Color{get=>default(Color);}
		public override DateTime CreateTimestamp{get=>default(DateTime);}
		public override long PostId{get=>0;}
		public override Uri PostUrl{get=>null;}
		public override Task ProcessSharedDataAsync(IChart chart){return null;}
		protected override List<MetaTag> GetMetaTags(){return null;}
		public override string ToString(){return null;}
		public string BuildLabel(){return null;}
		public string BuildKey(){return null;}
	}
}
