/*
 * Server message priorities, serialized as ServerMessagePriority; Default is zero, the unset
 * value.
 */
namespace ValbeZa.Server.DataModels
{
	[System.Xml.Serialization.XmlType("ServerMessagePriority")]
	public enum MessagePriority
	{
		Default = 0,
		High = 1,
		Warning = 2,
		Message = 3
	}
}
