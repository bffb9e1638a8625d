using System;
using System.Collections.Generic;
using System.Reflection;

namespace ValbeZa.ExtDfPattern
{
	/// <summary>
	/// Maps type ids to message classes. Every MessageBase subclass in this assembly is registered
	/// at construction.
	/// </summary>
	public sealed class MessagesRegistry
	{
		#region Variables

		private readonly Dictionary<byte, Type> predefinedMessages;
		private Dictionary<byte, IMessage> pooledMessages;

		#endregion Variables


		#region Constructors and Destructor

		public MessagesRegistry()
		{
			this.predefinedMessages = new Dictionary<byte, Type>();
			this.pooledMessages = new Dictionary<byte, IMessage>();
			// Each concrete subclass is instantiated once to read its Type, so it needs a public
			// parameterless constructor.
			Type[] types = Array.FindAll(Assembly.GetExecutingAssembly().GetTypes(), t => t.IsSubclassOf(typeof(MessageBase)) && !t.IsAbstract);
			foreach (Type type in types)
			{
				this.RegisterMessage(((IMessage)Activator.CreateInstance(type)).Type, type);
			}
		}


		#endregion Constructors and Destructor


		#region Properties

		/// <summary>
		/// Pooling is always on. The setter is ignored.
		/// </summary>
		public bool IsMsgsPooling
		{
			get
			{
				return true;
			}
			set
			{
			}
		}

		#endregion Properties


		#region Methods

        /// <summary>
        /// A class is registered when it is in the given namespace and its name is an enum member
        /// plus "Message". For example, QuoteMessage maps to Quote.
        /// </summary>
        public void RegisterMessagesFromEnum(Type enumType, Assembly messagesAssembly, string messagesNamespace)
		{
			Type[] types = messagesAssembly.GetTypes();
			string[] names = Enum.GetNames(enumType);
			Type[] array = types;
			for (int i = 0; i < array.Length; i++)
			{
				Type type = array[i];
				if (type.Namespace == messagesNamespace)
				{
					if (type.Name.EndsWith("Message") && Array.IndexOf(names, type.Name.Substring(0, type.Name.Length - "Message".Length)) >= 0)
					{
						// The cast to byte assumes the enum values fit 0 to 255.
						this.RegisterMessage(Convert.ToByte(Enum.Parse(enumType, type.Name.Substring(0, type.Name.Length - "Message".Length))), type);
					}
				}
			}
		}

		/// <summary>
		/// If the id is already registered, the new type replaces the old one.
		/// </summary>
		public void RegisterMessage(byte id, Type type)
		{
			this.predefinedMessages[id] = type;
		}

		/// <summary>
		/// Returns the same instance every time for a given id. A message must be fully handled
		/// before the next message of that type is read into it.
		/// </summary>
		public IMessage GetMessage(byte id)
		{
			IMessage message;
			if (!this.pooledMessages.TryGetValue(id, out message))
			{
				message = this.CreateMessage(id);
				this.pooledMessages[id] = message;
			}
			return message;
		}

		private IMessage CreateMessage(byte id)
		{
			Type type;
			if (!this.predefinedMessages.TryGetValue(id, out type))
			{
				throw new MessageParseException();
			}
			return (IMessage)Activator.CreateInstance(type);
		}

		#endregion Methods
	}
}
