namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// The board element of the ZendaRia client configuration.
	/// </summary>
	public class ValbeZaZendaRiaClientBoardConfiguration
	{
		public void Validate()
		{
		}
	}
}
