namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Base of the configuration sections the server delivers as XML.
	/// </summary>
	public abstract class ConfigurationBase
	{
		/// <summary>
		/// Checks the section after it is read; a section without rules of its own has nothing to check.
		/// </summary>
		public virtual void Validate()
		{
		}
	}
}
