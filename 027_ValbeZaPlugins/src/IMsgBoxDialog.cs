namespace ValbeZa.Plugins
{
	/// <summary>
	/// represents modeless instance of MessageBoxDialog.
	/// To close use Close() method.
	/// </summary>
	public interface IMsgBoxDialog
	{
		/// <summary>
		/// A modeless dialog stays open until Close is called; the callback gets the result when
		/// the user answers.
		/// </summary>
		void Close();
	}
}
