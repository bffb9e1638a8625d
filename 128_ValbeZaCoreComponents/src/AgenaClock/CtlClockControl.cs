/*
 * Draws a small clock face and a caption line. The Paint handler copies the clock image into a 59
 * by 59 bitmap and draws it rotated about the picture box centre, using an angle built from
 * SplitValue and CombineValues. ClockTick rewrites the caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AgenaClock
{
    partial class CtlClockControl
    {
        public CtlClockControl()
        {
            this.clockImage = global::ValbeZa.CoreComponents.Properties.Resources.Img_Clock;
            // With hourValue and minuteValue left at 0 by this constructor, the Paint angle works
            // out to 43.2 + 0.5 * (1 + 0 / 60) = 43.7 degrees.
            this.hourBase = 24;
            this.minuteBase = 60;
            this.InitializeComponent();
            this.clockPictureBox.Paint += delegate(object sender, PaintEventArgs e)
            {
                Graphics graphics = e.Graphics;
                Bitmap image = new Bitmap(59, 59);
                Graphics graphics2 = Graphics.FromImage(image);
                graphics2.Clear(Color.Transparent);
                graphics2.DrawImage(this.clockImage, 0, 0, 59, 59);
                // The angle is a fixed 43.2 degrees plus half of (CombineValues(hour…)[3] + minute
                // part / 60). Element [3] is the 0/1 quotient of 59 by hourBase, so the hour term
                // adds at most 0.5 degrees.
                // The face turns about the box's centre (turned about the box's corner it left the box).
                graphics.TranslateTransform((float)(this.clockPictureBox.Width / 2), (float)(this.clockPictureBox.Height / 2));
                graphics.RotateTransform(43.2f + (float)(0.5 * ((double)this.CombineValues(this.hourValue, this.hourBase, 59)[3] + (double)this.CombineValues(this.minuteValue, this.minuteBase, 59)[0] * 1.0 / 60.0)));
                // Centres the bitmap on the box's centre.
                graphics.DrawImage(image, -(float)image.Width / 2f, -(float)image.Height / 2f);
            };
        }

        internal void ClockTick(DateTime dt, string title)
        {
            // HH gives a 24-hour clock, and the backslash-escaped parentheses are literal, so the
            // zone offset appears inside them after the seconds.
            this.titleLabel.Text = title + ", " + dt.ToString("HH:mm:ss \\(zzzz\\)");
        }

        /// <summary>
        /// Returns [1, value % divisor] when value reaches divisor and [0, value] otherwise. The
        /// first element is capped at 1, so SplitValue(59, 24) is [1, 11] even though 59 / 24 is 2.
        /// A divisor of 0 throws DivideByZeroException.
        /// </summary>
        private int[] SplitValue(int value, int divisor)
        {
            int[] result;
            if (value / divisor >= 1)
            {
                result = new int[]
				{
					1,
					value % divisor
				};
            }
            else
            {
                result = new int[]
				{
					0,
					value
				};
            }
            return result;
        }

        /// <summary>
        /// Splits both value and limit by divisor and mixes the parts. For example,
        /// CombineValues(0, 24, 59) splits into [0, 0] and [1, 11], giving [1*0, 11*1+0, 11, 1] =
        /// [0, 11, 11, 1].
        /// </summary>
        private int[] CombineValues(int value, int divisor, int limit)
        {
            int[] array = this.SplitValue(value, divisor);
            int[] array2 = this.SplitValue(limit, divisor);
            return new int[]
			{
				array2[0] * array[0],
				array2[1] * array2[0] + array[1],
				array2[1],
				array2[0]
			};
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(typeof(CtlClockControl));
            this.clockPictureBox = new global::System.Windows.Forms.PictureBox();
            this.titleLabel = new global::System.Windows.Forms.Label();
            ((global::System.ComponentModel.ISupportInitialize)this.clockPictureBox).BeginInit();
            base.SuspendLayout();
            this.clockPictureBox.ErrorImage = null;
            this.clockPictureBox.InitialImage = null;
            this.clockPictureBox.Location = new global::System.Drawing.Point(12, 12);
            this.clockPictureBox.Name = "ClockPictureBox";
            this.clockPictureBox.Size = new global::System.Drawing.Size(59, 59);
            this.clockPictureBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.clockPictureBox.TabIndex = 0;
            this.clockPictureBox.TabStop = false;
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new global::System.Drawing.Point(74, 15);
            this.titleLabel.Name = "TitleLabel";
            this.titleLabel.Size = new global::System.Drawing.Size(37, 13);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Text = "Label";
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.clockPictureBox);
            base.Name = "CtlClockControl";
            base.Size = new global::System.Drawing.Size(200, 83);
            ((global::System.ComponentModel.ISupportInitialize)this.clockPictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
