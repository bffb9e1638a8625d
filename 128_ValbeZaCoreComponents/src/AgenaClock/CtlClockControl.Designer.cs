namespace ValbeZa.CoreComponents.AgenaClock
{
	internal sealed partial class CtlClockControl : global::ValbeZa.Plugins.AlroniaBaseUserControl
	{
		private readonly int minuteValue;

		private readonly int minuteBase;

		private readonly int secondValue;

		private readonly int hourValue;

		private readonly int hourBase;

		private readonly global::System.Drawing.Bitmap clockImage;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.PictureBox clockPictureBox;

		private global::System.Windows.Forms.Label titleLabel;
	}
}
