/*
 * Draws a picture file over a chart's price panel, scaled into a rectangle sized from the panel.
 * Setting the file path or the position raises a reload flag. The next OnPaint then calls
 * LoadImage, which drops any previous bitmap, skips missing or oversized files and clears the
 * flag. Each paint then builds the target rectangle: Custom takes the stored Location, and the
 * nine anchored positions go through GetPositionedRectangle. The bitmap is stretched into that
 * rectangle. Most inherited indicator properties are overridden with fixed getters and hidden from
 * the property grid.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    namespace Indicators
    {
        /// <summary>
        /// Displays a user selected image file (constrained to 15MB) on the chart.
        /// </summary>
        [Description("Shows the image of the logo on the chart")]
        public class BackgroundImage : Indicator
        {
            #region Variables
            /// <summary>
            /// Bitmap owned by this indicator: LoadImage disposes and replaces it, and while it is
            /// null OnPaint draws nothing.
            /// </summary>
            private Bitmap InputImg;
            /// <summary>
            /// Path of the picture, set through LogoFilePath; empty means no picture.
            /// </summary>
            private string ImageFilename = "";
            /// <summary>
            /// Fractions of the panel bounds used for the target size, e.g. an 800x400 panel with 1
            /// and 0.2 gives 800x80 before any minimum size is applied.
            /// </summary>
            private double widthRatio = 1;
            private double heightRatio = 0.2;
            /// <summary>
            /// Lower bound on the target size, applied only to anchored positions when originalSize
            /// is false; Custom placement ignores it.
            /// </summary>
            Size minSize = new Size(200, 100);
            /// <summary>
            /// Top-left corner for Custom placement, used unchanged as drawing coordinates without
            /// adding the panel bounds' offset.
            /// </summary>
            private Point upperLeftPointWithoutScroll = new Point(0, 0);

            public enum ImagePosition { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight,
                BottomLeft, BottomCenter, BottomRight, Custom };

            private ImagePosition position = ImagePosition.MiddleCenter;
            private bool scale = true;
            /// <summary>
            /// When true, anchored positions draw the bitmap at its own pixel size instead of the
            /// ratio-based size.
            /// </summary>
            private bool originalSize = false;
            /// <summary>
            /// Refreshed from Location on every paint before the Custom rectangle is built.
            /// </summary>
            private int upperLeftPointX = 0;
            private int upperLeftPointY = 0;
            /// <summary>
            /// Reload request: true at start and in OnInit, raised by the LogoFilePath and Position
            /// setters, cleared by OnPaint after LoadImage runs.
            /// </summary>
            private bool flag = true;
            /// <summary>
            /// Receive values assigned through the hidden overrides below; of these, only
            /// inputPriceType is returned by its getter.
            /// </summary>
            private ITimeFrame calculationUpdatesTimeFrame;
            private IDataSeries inSeries;
            private IInstrument instrument;
            private ITimeFrame timeFrame;
            private bool isShowPriceMarkers;
            private int displacement;
            private string caption;
            private PriceType inputPriceType;
            #endregion

            #region OnInit()
            /// <summary>
            /// The picture stands on the price panel; its file is read at the next paint.
            /// </summary>
            protected override void OnInit()
            {
                IsOverlay = true;
                // Forces the file to be read again at the next paint after re-initialisation.
                flag = true;
            }
            #endregion

            #region OnPaint()
            public override void OnPaint(Graphics gfx, Rectangle bounds, double min, double max)
            {
                // The base paint runs first, so the picture is drawn over what it paints.
                base.OnPaint(gfx, bounds, min, max);

                // The file is read here rather than in the setters. The flag is cleared even when
                // loading fails, so a bad file is not retried on every paint until the path or
                // position changes.
                if (flag == true)
                {
                    LoadImage();

                    flag = false;
                }

                // Reached with no bitmap when the path is empty, the file is missing, larger than
                // 15 MB, or unreadable.
                if (InputImg == null)
                {
                    return;
                }

                upperLeftPointX = upperLeftPointWithoutScroll.X;
                upperLeftPointY = upperLeftPointWithoutScroll.Y;
                var upperLeftIfImagePositionCustom = new Point(upperLeftPointX, upperLeftPointY);

                // Size is the floor of bounds times ratio, e.g. 500x300 bounds with ratios 1 and
                // 0.2 give 500x60. Custom uses that size at Location as is; the other positions go
                // through GetPositionedRectangle, which may enlarge it.
                Rectangle displayRectangle = Position == ImagePosition.Custom ?
                    buildImgRectangle(upperLeftIfImagePositionCustom.X, upperLeftIfImagePositionCustom.Y, (int)Math.Floor(bounds.Width * WidthRatio),
                    (int)Math.Floor(bounds.Height * HeightRatio)) :
                    GetPositionedRectangle((int)Math.Floor(bounds.Width * WidthRatio), (int)Math.Floor(bounds.Height * HeightRatio), (int)bounds.Width,
                    (int)bounds.Height);

                try
                {
                    // DrawImage stretches the bitmap to fill the rectangle, so its aspect ratio is
                    // not kept.
                    gfx.DrawImage(InputImg, displayRectangle);
                }
                catch (Exception) { // Ignore exceptions such as an out of bounds ref with a rectangle drawn too wide
                }
            }
            #endregion

            #region Utility

            #region private Rectangle buildImgRectangle(int x, int y, int width, int height)
            private Rectangle buildImgRectangle(int x, int y, int width, int height)
            {
                return new Rectangle(x, y, width, height);
            }
            #endregion

            #region private Rectangle GetPositionedRectangle(int imageWidth, int imageHeight, int areaWidth, int areaHeight)
            /// <summary>
            /// Computes the horizontal offset k and vertical offset j from the ratio-based size,
            /// then sets the final size. Example: area 800x400, image 800x80, MiddleCenter gives
            /// k=0 and j=200-40=160, and the height is then raised to 100, giving (0,160,800,100).
            /// The enlarged rectangle is not re-centred. Custom matches no branch and keeps k=j=0.
            /// </summary>
            private Rectangle GetPositionedRectangle(int imageWidth, int imageHeight, int areaWidth, int areaHeight)
            {
                int k = 0;
                int j = 0;

                if (Position == ImagePosition.TopLeft || Position == ImagePosition.MiddleLeft || Position == ImagePosition.BottomLeft)
                {
                    k = 0;
                }
                else if (Position == ImagePosition.TopCenter || Position == ImagePosition.MiddleCenter || Position == ImagePosition.BottomCenter)
                {
                    // Integer division truncates each half, and the offset goes negative when the
                    // image is wider than the area.
                    k = (areaWidth / 2) - (imageWidth / 2);
                }
                else if (Position == ImagePosition.TopRight || Position == ImagePosition.MiddleRight || Position == ImagePosition.BottomRight)
                {
                    k = areaWidth - imageWidth;
                }

                if (Position == ImagePosition.BottomLeft || Position == ImagePosition.BottomCenter || Position == ImagePosition.BottomRight)
                {
                    j = areaHeight - imageHeight;
                }
                else if (Position == ImagePosition.TopLeft || Position == ImagePosition.TopRight || Position == ImagePosition.TopCenter)
                {
                    j = 0;
                }
                else if (Position == ImagePosition.MiddleLeft || Position == ImagePosition.MiddleCenter || Position == ImagePosition.MiddleRight)
                {
                    j = (areaHeight / 2) - (imageHeight / 2);
                }

                // Offsets still come from the ratio-based size, but the rectangle takes the
                // bitmap's own size and is shifted 15 pixels up.
                if (originalSize)
                {
                    return new Rectangle(k, j - 15, InputImg.Width, InputImg.Height);
                }

                int MY_WIDTH1;
                int MY_HEIGHT1;
                // The minimum is applied after the offsets, so it grows the rectangle right and
                // down from the anchor.
                MY_WIDTH1 = Math.Max(minSize.Width, imageWidth);
                MY_HEIGHT1 = Math.Max(minSize.Height, imageHeight);
                return new Rectangle(k, j, MY_WIDTH1, MY_HEIGHT1);
            }
            #endregion

            #region private void LoadImage()
            /// <summary>
            /// Disposes the old bitmap before anything else, so a failed or skipped load leaves
            /// InputImg null rather than showing the previous picture.
            /// </summary>
            private void LoadImage()
            {
                if (InputImg != null)
                {
                    InputImg.Dispose();
                    InputImg = null;
                }

                try
                {
                    if (String.IsNullOrEmpty(ImageFilename) || !File.Exists(ImageFilename))
                    {
                        return;
                    }

                    // Limit is 15 * 1024 * 1024 = 15,728,640 bytes; larger files are silently
                    // skipped.
                    if (new FileInfo(ImageFilename).Length > 15 * 1024 * 1024)
                    {
                        return;
                    }

                    InputImg = new Bitmap(ImageFilename);
                }
                catch (Exception) // Avoid crashing the painting on an unreadable file
                {
                    InputImg = null;
                }
            }
            #endregion

            #endregion

            #region Properties

            /// <summary>
            /// No range check: a ratio above 1 makes the target larger than the panel.
            /// </summary>
            [Category("Display"), DisplayName("06 Logo Height Ratio")]
            public double HeightRatio
            {
                get { return heightRatio; }
                set { heightRatio = value; }
            }

            [Category("Display"), DisplayName("05 Logo Width Ratio")]
            public double WidthRatio
            {
                get { return widthRatio; }
                set { widthRatio = value; }
            }

            [Category("Display"), DisplayName("04 Logo Min Size")]
            public Size MinSize
            {
                get { return minSize; }
                set { minSize = value; }
            }

            /// <summary>
            /// Hidden string form of MinSize through the Size type converter with invariant
            /// culture; null or empty text leaves the current value.
            /// </summary>
            [Browsable(false)]
            public string XmlMinSize
            {
                get { return TypeDescriptor.GetConverter(typeof(Size)).ConvertToInvariantString(minSize); }
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        minSize = (Size)TypeDescriptor.GetConverter(typeof(Size)).ConvertFromInvariantString(value);
                    }
                }
            }

            /// <summary>
            /// Read on every paint but used only when Position is Custom; setting it does not
            /// trigger a reload.
            /// </summary>
            [Category("Display"), DisplayName("03 Logo Location")]
            public Point Location
            {
                get { return upperLeftPointWithoutScroll; }
                set { upperLeftPointWithoutScroll = value; }
            }

            [Category("Display"), DisplayName("02 Logo Position")]
            public ImagePosition Position
            {
                get { return position; }
                // Also raises the reload flag, so changing the position re-reads the file at the
                // next paint.
                set { position = value; flag = true; }
            }

            /// <summary>
            /// Hidden invariant-culture string form of Location; null or empty text leaves the
            /// current value.
            /// </summary>
            [Browsable(false)]
            public string XmlLocation
            {
                get { return TypeDescriptor.GetConverter(typeof(Point)).ConvertToInvariantString(upperLeftPointWithoutScroll); }
                set
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        upperLeftPointWithoutScroll = (Point)TypeDescriptor.GetConverter(typeof(Point)).ConvertFromInvariantString(value);
                    }
                }
            }

            [Category("Display"), DisplayName("01 Logo File (Max 15 MB)")]
            [Editor(typeof(FileSelectorTypeEditor), typeof(UITypeEditor))]
            public string LogoFilePath
            {
                get { return ImageFilename; }
                // Raising the flag makes the next paint load the new file.
                set { ImageFilename = value; flag = true; }
            }

            /// <summary>
            /// This and the following hidden overrides return constants and discard assigned
            /// values.
            /// </summary>
            [Browsable(false)]
            public override bool IsAutoAdjustableScale
            {
                get { return true; }
                set { }
            }

            [Browsable(false)]
            public override bool CalculateOnClosedBar
            {
                get { return true; }
                set { }
            }

            [Browsable(false)]
            public override int MaximumBarsCount
            {
                get { return 0; }
                set { }
            }

            [Browsable(false)]
            public override int RequiredBarsCount
            {
                get { return 0; }
                set { }
            }

            [Browsable(false)]
            public override bool IsShowInDataBox
            {
                get { return true; }
                set { }
            }

            /// <summary>
            /// Getter returns null whatever was assigned.
            /// </summary>
            [Browsable(false)]
            public override ITimeFrame CalculationUpdatesTimeFrame
            {
                get { return null; }
                set { calculationUpdatesTimeFrame = value; }
            }

            [Browsable(false)]
            public override IDataSeries InSeries
            {
                get { return null; }
                set { inSeries = value; }
            }

            [Browsable(false)]
            public override IInstrument Instrument
            {
                get { return null; }
                set { instrument = value; }
            }

            [Browsable(false)]
            public override ITimeFrame TimeFrame
            {
                get { return null; }
                set { timeFrame = value; }
            }

            [Browsable(false)]
            public bool IsShowPriceMarkers
            {
                get { return true; }
                set { isShowPriceMarkers = value; }
            }

            [Browsable(false)]
            public int Displacement
            {
                get { return 0; }
                set { displacement = value; }
            }

            [Browsable(false)]
            public string Caption
            {
                get { return null; }
                set { caption = value; }
            }

            /// <summary>
            /// The only hidden override whose assigned value is read back.
            /// </summary>
            [Browsable(false)]
            public override PriceType InputPriceType
            {
                get { return inputPriceType; }
                set { inputPriceType = value; }
            }

            [Browsable(false)]
            public override string Panel
            {
                get { return ""; }
            }

            [Browsable(false)]
            public IPriceDisplayStyle OutputsDisplayStyle { get; set; }

            [Browsable(false)]
            public PlotCollection OutputDescriptors { get; set; }
            #endregion

            #region FileSelectorTypeEditor
            /// <summary>
            /// Property-grid editor for LogoFilePath that lets the user pick the file in an
            /// open-file dialog.
            /// </summary>
            public class FileSelectorTypeEditor : UITypeEditor
            {
                private int filterIndex;

                /// <summary>
                /// Modal style makes the property grid show a button that calls EditValue.
                /// </summary>
                public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
                {
                    return UITypeEditorEditStyle.Modal;
                }

                public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    // Pairs of description and semicolon-separated patterns; the first entry
                    // combines all listed extensions.
                    ofd.Filter = "All Image Files|*.bmp; *.gif; *.jpg; *.jpeg; *.jpe; *.jif; *.jfif; *.jfi; *.tif; *.tiff; *.png; *.ico;" +
                                    "|Bmp Image|*.bmp;" +
                                    "|Gif Image|*.gif;" +
                                    "|Jpeg Image|*.jpg; *.jpeg; *.jpe; *.jif; *.jfif; *.jfi;" +
                                    "|Tiff Image|*.tif; *.tiff;" +
                                    "|Windows Icon|*.ico;" +
                                    "|PNG|*.png;";
                    ofd.Title = "Select an image";

                    // A path is accepted only if the dialog returns OK and the chosen file exists.
                    if (ofd.ShowDialog() == DialogResult.OK && File.Exists(ofd.FileName))
                    {
                        return ofd.FileName;
                    }
                    else
                    {
                        // Cancel or a vanished file keeps the previous value, returned as a
                        // string.
                        return value.ToString();
                    }

                }
            }
            #endregion

            #region Constructor
            public BackgroundImage() { }
            #endregion
        }
    }
}
#region Calculation Source code
// This indicator has no calculation source code
#endregion
