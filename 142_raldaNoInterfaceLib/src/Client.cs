/*
 * Holds the string identifier of one client read from native data.
 */
namespace raldaNo.InterfaceLib
{
	public class Client
	{
		private string m_strIdentifier;
		public string Identifier { get { return this.m_strIdentifier; } }

		public Client(string strIdentifier)
		{
			this.m_strIdentifier = strIdentifier;
		}
	}
}
