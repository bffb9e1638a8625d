/*
 * Event argument types that carry shared data. The base type holds the current ISharedData, and
 * the changed variant adds the value it replaced.
 */
using System;
using Newtonsoft.Json;
using ValbeZa.Plugins.Utils;
using System.Xml.Serialization;
using ValbeZa.Plugins.Utils.Math;

namespace ValbeZa.Plugins.ZendaRia
{
	public class SharedDataEventArgs : EventArgs
	{
		private readonly ISharedData _data;

		public SharedDataEventArgs(ISharedData data)
		{
			this._data = data;
		}

		public ISharedData Data { get { return _data; } }
	}

	public class SharedDataChangedEventArgs : SharedDataEventArgs
	{
		private readonly ISharedData _prevData;

		/// <summary>
		/// Both values are stored as given, without checks.
		/// </summary>
		public SharedDataChangedEventArgs(ISharedData data, ISharedData prevData)
			: base(data)
		{
			this._prevData = prevData;
		}

		public ISharedData PrevData { get { return _prevData; } }
	}
}
