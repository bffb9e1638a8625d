namespace ValbeZa.Core
{
	/// <summary>
	/// Constants of the core.
	/// </summary>
	internal static class CoreConstant
	{
		/// <summary>
		/// The version read when the installation has recorded none.
		/// </summary>
		public const string VERSION_INVALID = "0.0.0.0";
	}
}
