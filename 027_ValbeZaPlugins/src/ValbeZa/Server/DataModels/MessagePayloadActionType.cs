/*
 * Actions a server message payload can ask for, serialized as ServerMessagePayloadActionType.
 */
namespace ValbeZa.Server.DataModels
{

	[System.Xml.Serialization.XmlType("ServerMessagePayloadActionType")]
	public enum MessagePayloadActionType
	{
		SendSupportData = 1,
		UpdateIndicator = 2,
		UpdateStrategy = 3
	}
}
