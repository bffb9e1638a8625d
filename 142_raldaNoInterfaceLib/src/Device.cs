/*
 * Immutable identifier and name pair for one audio device; only this assembly can create
 * instances, through DeviceStructMarshaler.
 */
namespace raldaNo.InterfaceLib
{
	public class Device
	{
		private string m_strIdentifier;
		private string m_strName;

		public string Identifier { get { return this.m_strIdentifier; } }
		public string Name { get { return this.m_strName; } }

		internal Device(string strIdentifier, string strName)
		{
			this.m_strIdentifier = strIdentifier;
			this.m_strName = strName;
		}
	}
}
