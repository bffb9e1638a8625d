/*
 * Root of the ZendaRia settings, combining the service, choop_chat and client elements. Validate
 * first confirms all three sections are present, then runs each section's own validation in that
 * order.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
	public class ValbeZaZendaRiaConfiguration
	{
		private ValbeZaZendaRiaServiceConfiguration _service;

		private ValbeZaZendaRiaChoopChatConfiguration _choopChat;

		private ValbeZaZendaRiaClientConfiguration _client;

		[XmlElement(ElementName = "service")]
		public ValbeZaZendaRiaServiceConfiguration Service
		{
			get
			{
				return _service;
			}
			set
			{
				_service = value;
			}
		}

		[XmlElement(ElementName = "choop_chat")]
		public ValbeZaZendaRiaChoopChatConfiguration ChoopChat
		{
			get
			{
				return _choopChat;
			}
			set
			{
				_choopChat = value;
			}
		}

		[XmlElement(ElementName = "client")]
		public ValbeZaZendaRiaClientConfiguration Client
		{
			get
			{
				return _client;
			}
			set
			{
				_client = value;
			}
		}

		public void Validate()
		{
			// All null checks come before any nested Validate call. So a missing section is
			// reported ahead of a field error in another section: a missing client element wins
			// over a bad mojiConfigLocation.
			ValidationHelper.ThrowIfNull(Service, "Service", this);
			ValidationHelper.ThrowIfNull(ChoopChat, "ChoopChat", this);
			ValidationHelper.ThrowIfNull(Client, "Client", this);
			Service.Validate();
			ChoopChat.Validate();
			Client.Validate();
		}
	}
}
