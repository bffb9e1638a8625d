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

		/// <summary>
		/// The regular time frame whose bars a derived bar type's bars are built of: the source time
		/// frame its parameters name (null if they name none); a regular time frame is its own.
		/// </summary>
		public static ITimeFrame ToRegular(ITimeFrame tf)
		{
			var source = tf.Parameters.GetType().GetProperty("SourceTimeFrame");
			return source == null ? tf : (ITimeFrame)source.GetValue(tf.Parameters);
		}
	}
}
