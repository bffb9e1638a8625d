using System;

namespace ValbeZa.Plugins
{
	public partial class TimeFrame
	{
		/// <summary>
		/// The time frame of a name qualifier, "Periodicity Value" (e.g. "Minute 5"), as
		/// GenerateNameQualifier writes it.
		/// </summary>
		public static ITimeFrame FromString(string nameQualifier)
		{
			var parts = nameQualifier.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			return GetByString(parts[0], int.Parse(parts[1]), true);
		}
	}
}
