/*
 * Turns two platform events into sounds once Init has subscribed: a canceled datafeed order plays
 * the order-cancelled sound, and invalidated datafeed data plays the disconnect sound.
 */
using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.SoundsComponents
{
	internal sealed class SoundsHandler : IInitable
	{
		private readonly SoundsManager manager;

		public SoundsHandler(SoundsManager manager)
		{
			this.manager = manager ?? throw new ArgumentNullException(nameof(manager));
		}

		/// <summary>
		/// Each call adds the handlers again, so calling Init twice makes every event play its
		/// sound twice.
		/// </summary>
		public void Init()
		{
			Core.Instance.PlatformEventHandler.DatafeedOrderCanceled += this.OnDatafeedOrderCanceled;
			Core.Instance.PlatformEventHandler.DatafeedDataInvalidated += OnDatafeedDataInvalidated;
		}

		private void OnDatafeedOrderCanceled(object sender, OrderEventArgs e)
		{
			this.manager.Handle(SoundType.OrderCancelled);
		}

		private void OnDatafeedDataInvalidated(object sender, DatafeedDisconnectedEventArgs e)
		{
			SoundsManager.Instance.Handle(SoundType.Disconnect);
		}
	}
}
