/*
 * Defines tags that chart objects carry. An abstract appearance base bundles the pens, brushes,
 * fonts, images and fixed sizes for order bars, and two concrete appearances each expose a static
 * Default instance. A Tag base supplies update and clone hooks, and small tags cover autoscaling,
 * chart naming and backgrounds. Static pens and brushes are built once when each type initializes
 * and shared by every instance, while instance fields give each appearance object its own brushes
 * and pens. The two concrete appearances differ only in the colours of their own private static
 * brushes and pens; sizes and text brushes come from the base.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Font = System.Drawing.Font;

namespace DRASALIA.Tags {

	public abstract partial class TagGeneralBarAppearance : Tag{
        /// <summary>
        /// Static readonly, so these can be assigned only in the static constructor below, and one
        /// Bitmap object is shared by both concrete appearances.
        /// </summary>
        public static readonly Bitmap PngCancel;
        public static readonly Bitmap PngConfirm;

        /// <summary>
        /// Readonly fixes only the array references after construction; the elements of each array
        /// can still be changed by any caller.
        /// </summary>
        public readonly string[] OrderTypes;
        public readonly string[] OrderModes;
        public readonly string[] FillSources;

        /// <summary>
        /// Static and shared by every instance of every subclass. Pen is IDisposable, so disposing
        /// one of these would break drawing for all appearances at once. An alpha of 230 out of 255
        /// is about 90% opaque.
        /// </summary>
        private static readonly Pen 
            defaultProposalDirectLine = new Pen(Color.FromArgb(230, Color.Gray), 2f),
            defaultPendingLongDirectLine = new Pen(Color.FromArgb(230, Color.Orange), 2f),
            defaultPendingShortDirectLine = new Pen(Color.FromArgb(230, Color.Orange), 2f),
            defaultProposalSyntheticLine = new Pen(Color.FromArgb(230, Color.Gray), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };

        /// <summary>
        /// An alpha of 175 out of 255 is about 69% opaque, so the text blends slightly with
        /// whatever lies under it.
        /// </summary>
        private static readonly SolidBrush
            beigeTextBrush = new SolidBrush(Color.FromArgb(175, Color.Beige)),
            blackTextBrush = new SolidBrush(Color.FromArgb(175, Color.Black));

        /// <summary>
        /// Mutable instance fields, so unlike the static pens each appearance object can carry its
        /// own fonts.
        /// </summary>
        public Font Font;
		public Font SmallFont;

        /// <summary>
        /// The static constructor calls this, so it must not use instance state. Any exception
        /// thrown here surfaces as a TypeInitializationException the first time the class or a
        /// subclass is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap Hex2Img(string s) {
            return null;
        }
		/// <summary>
		/// Each concrete appearance overrides this group of four, which gives a fixed and an
		/// editable background for each side, long and short.
		/// </summary>
		public abstract object LongOrderBackground {get;}
		public abstract object LongOrderEditableBackground {get;}

		public abstract object ShortOrderBackground {get;}
		public abstract object ShortOrderEditableBackground {get;}

        /// <summary>
        /// Not virtual, so subclasses cannot override it directly; they vary through the abstract
        /// DefaultLongDirectLine that follows.
        /// </summary>
        public Pen LongDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
		public abstract System.Drawing.Pen DefaultLongDirectLine { get; }

        public Pen ShortDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
		public abstract System.Drawing.Pen DefaultShortDirectLine { get; }

        public Pen LongSyntheticOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
		public abstract System.Drawing.Pen DefaultLongSyntheticLine {get;}

        public Pen ShortSyntheticOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
		public abstract System.Drawing.Pen DefaultShortSyntheticLine {get;}
		
		/// <summary>
		/// Abstract, so each concrete appearance must supply its own order line pen for each side.
		/// </summary>
		public abstract System.Drawing.Pen LongOrderLine {get;}					
		public abstract System.Drawing.Pen ShortOrderLine {get;}					

		public abstract System.Drawing.Brush LongPriceMarkerBackground {get;}
		public abstract System.Drawing.Brush ShortPriceMarkerBackground {get;}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Pen GetOutlinePen(ChartPanel pnl) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Brush GetProposalTextBrush(ChartPanel pnl) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetProposalBackBrush(ChartPanel pnl) { return null; }

        /// <summary>
        /// Protected, so only subclasses construct it. The instance field initializers in this
        /// class run before this body, so each new instance gets fresh HatchBrush, Pen and
        /// SolidBrush objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TagGeneralBarAppearance() { }

		/// <summary>
		/// Runs once, before the first access to any static member and before the first instance is
		/// created. The static field initializers run before this body, in textual order, so the
		/// pens and brushes above already exist when PngCancel and then PngConfirm are assigned.
		/// </summary>
		static TagGeneralBarAppearance() {
            PngCancel = Hex2Img(
                @"iVBORw0KGgoAAAANSUhEUgAAABEAAAARCAYAAAA7bUf6AAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABl0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuODc7gF0AAAJiSURBVDhPpZRfSFNRHMdvvQgiA8EXYZSbzrflzOXmWosM8SUiJwRB9BD9k+olWm+RPkRZLclqOAqZL/ZQUI9R4tRddXL9tty07p1ts4FmU9ANfV7nd+827y2f8uHHvZx7zuf3/X7POZfjOC6/l9re/rGPrefyW1uL2EjOIOHzIv0+gNxaDOyjpnLr80h/GML33m6siyHQmsIcBUKApYF+iB4Ppk+fQvyVF9nVuRIkm4ni57tBRK93Yaa9HcL5s1ibD2ohpIAAQZ0uP+lygT95AnH/Y1kRKSDA3LUrEBiA5vCNjYjc6tJCyAIpIIA8yW5H6NhRiM/vIznsR5QAbW1Kk4YG8A47Fgf7tBDqSBZIAQFkUFMT+BYbYlcvY7a1VR6bNpsxxcbivl5kM6XclEwoIMqALJACAhS7hq1W5d1oxORhiwJY/aoOfQdCIFJEFkK2ZowbDPJiqonKSvC1BojebrUCrZ3idlKIiaEXgLsDY9XVJchUVRXCdbWQnvbstv0qO7+jSL3xY7bTXVIRYgoIQGoiej2+HDIj8fLB7nZIQWp4AIL7DMaZd1o0ptOBN9YgbKoDAWhMMpmw0GxlZ+qRWpGiZOntawidHQgWchitqMCEoQbik3uyhQhTINXXy6BliwVJFn468EybSezubYwUun0uL8eo4SCkvh4WYlTumPQ9xDfbEaywQ0agTYcDCc8NLYSOcOh4Cz6WlWHkgB4iAX7tbCNtKVlIuZzIOZ3IXLqAjb+PPV2mTOQThIvnIPlYcEzBPxeQKUoH+pG6cxObDKC6gPvlTPZS8q+g+D+g5//WH1HRuJEkN7W1AAAAAElFTkSuQmCC");

            PngConfirm = Hex2Img(
                @"iVBORw0KGgoAAAANSUhEUgAAABEAAAARCAYAAAA7bUf6AAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwQAADsEBuJFr7QAAABl0RVh0U29mdHdhcmUAUGFpbnQuTkVUIHYzLjUuODc7gF0AAAI9SURBVDhPpZTdS9NRGMd/elV/Q/QfdGNReVFdlAQmVEJpWdvFEsJGoJOytHRulvNdfJm5SJ2VogWt1GqU4FIkaZ+xTefa3MSX1uInvjT1uvabL7i0GnjxHA7nwOd8n+f5PkcQBOHXbmJ11RcvhBdiiW8LUGfXcvbtaWT9Fxj90Y/0eMyQ+ZCLensJp3pOkDWkQGG5Ssq7pNghKysTDM++4dKH8+SMZHHPlkPFmIaEVwc2IHH/TUdSkTes5MpAGoWOXO47VOTbVFzuT40d0uMzkvw+iTK3Gu14HuXuYmSWi3yc6oqGhJY9fJ7txTzZwczCl81Ci0tOjpmOohnNp9b/gHq/DuVIJvrRUiSF610VIulkD2Ry5GUCx02JpPSejNRAOr87fBPZYDotM/U0Tuuo9JRQYM3GOzcUuY+C7DXsQecoosql5dqQjFTzGVpc1SSaDtEdbKM5UIUx0ESu9QZ9k08JrXi3Q/a376PIlkex8zbVHi0qq5LDrw9S/lXDc9HAM7GZMo+aR65yxJ/OzXTXfbLWHb29lHPmZNSOO1R5NeinKmjwV/Bizkjn/GPavxsodRTgFi1RxoyCLIbGaXLqkFvSI11omC7jSbCOjnkDPUtdFDpvYZ7q3ObsqJpIaiSZLa4aFJ8yqJzQ0i7q6Qt1U+N7SOPYWjf+HI9tkA1Q23gtisEMWgP6cBrNYZdeJ7Bo23G+doRIoKVlNyZfK/KwQ+WWNGxB818HdBOym29gq5K4sIKNiN+y33r+z/1vYO/4rcNSc4UAAAAASUVORK5CYII=");
		}
       
		/// <summary>
		/// Call comes first and Put second. The array is shared and readonly only as a reference,
		/// so writing to an element changes it for every caller.
		/// </summary>
		public static readonly ValbeZa.Plugins.OptionType[] OptionTypes = new ValbeZa.Plugins.OptionType[] {ValbeZa.Plugins.OptionType.Call, ValbeZa.Plugins.OptionType.Put};
				
		/// <summary>
		/// Readonly instance values fixed by their initializers. They can only be changed inside a
		/// constructor.
		/// </summary>
		public readonly int LineLength = 50;
		public readonly int MinLineLength = 30;
				
		/// <summary>
		/// Fixed widths for the fields of a bar. For example, a price field and a quantity field
		/// together take 70 + 55 = 125.
		/// </summary>
		public readonly int PriceWidth = 70;
		public readonly int LimitPriceWidth = 75;		
		public readonly int OrderModeWidth = 70;		
		public readonly int FillSourceWidth = 60;
		public readonly int OrderTypeWidth = 100;		
		public readonly int QuantityWidth = 55;
		public readonly int OptionStrikeWidth = 65;
		public readonly int OptionExpiryWidth = 75;
		public readonly int OptionTypeWidth = 35;
		public readonly int EscortWidth = 50;
		
		/// <summary>
		/// ButtonSize 13 is 7 less than BarHeight 20, and SharedImgSize 12 is one less than
		/// ButtonSize.
		/// </summary>
		public readonly int BarHeight = 20;
		public readonly int ButtonSize = 13;
		public readonly int SharedImgSize = 12;
								
		/// <summary>
		/// Typed as object, but each of these holds a HatchBrush created per instance. The first
		/// colour is the hatch foreground and the second the background.
		/// </summary>
		public readonly object CancelButton = 
			new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Shingle, Color.Red, Color.DarkRed);
		 												                
		public readonly object ConfirmButton = 
			new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.SmallCheckerBoard, Color.Lime, Color.DarkGreen);

		public readonly object PropertiesButton = 
			new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Plaid, Color.Cyan, Color.Blue);

     /// <summary>
     /// The gradient runs from (0,0) to (1,1), a diagonal of about 1.41 units. With the library's
     /// default tiling wrap mode, it repeats across a larger bar rather than stretching over it.
     /// </summary>
     public readonly object AcceptedOrderBackground = 
			new System.Drawing.Drawing2D.LinearGradientBrush(
				new Point(0,0), new Point(1,1), Color.Silver, Color.WhiteSmoke);

		/// <summary>
		/// The foreground is Beige for long and Black for short, matching the colours of the static
		/// text brushes above. Both sides share the same BlueViolet background at alpha 175.
		/// </summary>
		public readonly object LongOrderPendingBackground = 
        new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.FromArgb(175, Color.Beige), Color.FromArgb(175, Color.BlueViolet));

     public readonly object ShortOrderPendingBackground = 
        new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.LightUpwardDiagonal, Color.FromArgb(175, Color.Black), Color.FromArgb(175, Color.BlueViolet));

		/// <summary>
		/// These hold the same colours, widths and dash style as the private static defaults, but
		/// they are separate Pen objects for each instance.
		/// </summary>
		public readonly Pen ProposalDirectLine = 
			new Pen(Color.FromArgb(230, Color.Gray), 2f);
		public readonly Pen PendingLongDirectLine = 
			new Pen(Color.FromArgb(230, Color.Orange), 2f);
		public readonly Pen PendingShortDirectLine = 
            new Pen(Color.FromArgb(230, Color.Orange), 2f);

		public readonly Pen ProposalSyntheticLine = 
			new Pen(Color.FromArgb(230, Color.Gray), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
		
		
		/// <summary>
		/// Not readonly, so any holder of an instance can replace these brushes. Order text is
		/// Beige for long and Black for short, while price marker text reverses this: Black for
		/// long and Beige for short.
		/// </summary>
		public System.Drawing.Brush
            ShortProposalText = 
				new SolidBrush(Color.FromArgb(175, Color.Black)), 
			LongProposalText = 
				new SolidBrush(Color.FromArgb(175, Color.Beige)), 
			ConfirmedText =
				new SolidBrush(Color.FromArgb(175, Color.Goldenrod)),
			ConfirmedToChangedText =
				new SolidBrush(Color.FromArgb(175, Color.BlueViolet)),

			LongOrderText = 
                new SolidBrush(Color.FromArgb(175, Color.Beige)), 

			ShortOrderText = 
				new SolidBrush(Color.FromArgb(175, Color.Black)), 
						
			LongPriceMarkerText =
				new SolidBrush(Color.FromArgb(175, Color.Black)),			
			ShortPriceMarkerText =
				new SolidBrush(Color.FromArgb(175, Color.Beige));
	}


    /// <summary>
    /// A concrete appearance built on Lime and Chartreuse brushes for long orders and Red and
    /// Salmon brushes for short orders.
    /// </summary>
    public class TagChartTraderBarAppearance : TagGeneralBarAppearance{
        /// <summary>
        /// Created during this class's static initialization, which first triggers the base static
        /// constructor. So PngCancel and PngConfirm are assigned before Default exists.
        /// </summary>
        public static readonly TagChartTraderBarAppearance Default = new TagChartTraderBarAppearance(); 

		/// <summary>
		/// Alpha 175 on every brush. Each side has a plain colour and a separate editable colour.
		/// </summary>
		static readonly SolidBrush 
            longOrderBrush = new SolidBrush(Color.FromArgb(175, Color.Lime)),
            longOrderEditableBrush = new SolidBrush(Color.FromArgb(175, Color.Chartreuse)),
            shortOrderBrush = new SolidBrush(Color.FromArgb(175, ValbeZa.Helper.DefaultColors.Red)),
            shortOrderEditableBrush = new SolidBrush(Color.FromArgb(175, Color.Salmon));

		/// <summary>
		/// The direct and synthetic pens use the same colour and width 2 for each side; only the
		/// Dash style sets the synthetic ones apart.
		/// </summary>
		static readonly Pen 
			longDirectLinePen = new Pen(Color.FromArgb(230, ValbeZa.Helper.DefaultColors.Green), 2f),
			shortDirectLinePen = new Pen(Color.FromArgb(230, ValbeZa.Helper.DefaultColors.Red), 2f),
			longSyntheticLinePen = new Pen(Color.FromArgb(230, ValbeZa.Helper.DefaultColors.Green), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash },
			shortSyntheticLinePen = new Pen(Color.FromArgb(230, ValbeZa.Helper.DefaultColors.Red), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };

        /// <summary>
        /// Pens.Green and Pens.Red are system pens shared across the process. Changing or disposing
        /// them throws an ArgumentException, so copy them before adjusting width or dash.
        /// </summary>
        public static readonly Pen LongOrderLineStatic = Pens.Green, ShortOrderLineStatic = Pens.Red;

        public override object LongOrderBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override object LongOrderEditableBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override object ShortOrderBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override object ShortOrderEditableBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override Pen LongOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override Pen ShortOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }
        public override Brush LongPriceMarkerBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Brush ShortPriceMarkerBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override Pen DefaultLongDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
        public override Pen DefaultShortDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
        public override Pen DefaultLongSyntheticLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Pen DefaultShortSyntheticLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagChartTraderBarAppearance() { }
    }

    /// <summary>
    /// A concrete appearance built on DarkCyan and Cyan brushes for long orders and DeepPink and
    /// Pink brushes for short orders, with the same structure as the other concrete appearance.
    /// </summary>
    public class TagChartOptiofenneTiaBarAppearance : TagGeneralBarAppearance {
        /// <summary>
        /// Like the other Default, it is created during static initialization and shares every
        /// static pen and brush.
        /// </summary>
        public static readonly TagChartOptiofenneTiaBarAppearance Default = new TagChartOptiofenneTiaBarAppearance();

		
		/// <summary>
		/// Each side has a plain brush and a separate editable brush, all at alpha 175.
		/// </summary>
		static readonly SolidBrush
			longOrderBrush = new SolidBrush(Color.FromArgb(175, Color.DarkCyan)),
			longOrderEditableBrush = new SolidBrush(Color.FromArgb(175, Color.Cyan)),			
			shortOrderBrush = new SolidBrush(Color.FromArgb(175, Color.DeepPink)),
			shortOrderEditableBrush = new SolidBrush(Color.FromArgb(175, Color.Pink));

		/// <summary>
		/// Solid pens for direct lines and dashed pens of the same colour for synthetic lines, all
		/// width 2.
		/// </summary>
		static readonly Pen 
			longDirectLinePen = new Pen(Color.FromArgb(230, Color.DarkCyan), 2f),
			shortDirectLinePen = new Pen(Color.FromArgb(230, Color.DeepPink), 2f),
			longSyntheticLinePen = new Pen(Color.FromArgb(230, Color.DarkCyan), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash },
			shortSyntheticLinePen = new Pen(Color.FromArgb(230, Color.DeepPink), 2f) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };

        /// <summary>
        /// The short side uses the system pen Purple, while the pens above use DeepPink for short
        /// lines. Like all system pens, these must not be modified or disposed.
        /// </summary>
        public static readonly Pen LongDirectionPen = Pens.DarkCyan, ShortDirectionPen = Pens.Purple;

        public override object LongOrderBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override object LongOrderEditableBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override object ShortOrderBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override object ShortOrderEditableBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override Pen LongOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Pen ShortOrderLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Brush LongPriceMarkerBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Brush ShortPriceMarkerBackground {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        public override Pen DefaultLongDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
        public override Pen DefaultShortDirectLine {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
        }
        public override Pen DefaultLongSyntheticLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }
        public override Pen DefaultShortSyntheticLine {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagChartOptiofenneTiaBarAppearance() { }
    }

    /// <summary>
    /// Base of every tag. Clone returns object, as ICloneable requires, so callers cast the result
    /// back to the concrete tag type.
    /// </summary>
    public class Tag : ICloneable{
        /// <summary>
        /// Color.Empty has alpha 0, so anything drawn with this pen is fully transparent.
        /// </summary>
        internal static readonly Pen EmptyPen = new Pen(Color.Empty);
		
	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected static bool IsBackColorLight(object pnl) { return true; }

        /// <summary>
        /// A static method named Type. In type positions such as a field's declared type, C#
        /// resolves Type to System.Type, because method names are not considered there; in
        /// expression positions within Tag and its subclasses, Type refers to this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Type Type(object o) { return null; }

        /// <summary>
        /// Virtual, so subclasses can supply their own behaviour for Update and Clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Update() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object Clone() { return null; }
	}

    /// <summary>
    /// Carries a single OnlyGrow flag and offers two shared preset instances.
    /// </summary>
    public class TagAutoScale : Tag{
        /// <summary>
        /// DefaultOnlyGrow is built with true and DefaultNotOnlyGrow with the parameterless
        /// constructor. OnlyGrow is a public mutable field, so changing it on a shared preset
        /// affects every object that holds that preset.
        /// </summary>
        public static readonly TagAutoScale
            DefaultOnlyGrow = new TagAutoScale(true),
            DefaultNotOnlyGrow = new TagAutoScale();

        public bool OnlyGrow;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagAutoScale() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagAutoScale(bool onlyGrow) { }
	}    

    public class TagAutoScaleIgnore : Tag{
        /// <summary>
        /// A single shared instance, plus its cached Type, so callers can compare against the type
        /// without calling typeof each time.
        /// </summary>
        public static readonly TagAutoScaleIgnore Instance = new TagAutoScaleIgnore();
        public static readonly Type AutoScaleIgnoreTagType = typeof(TagAutoScaleIgnore);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagAutoScaleIgnore() {}
	}

    /// <summary>
    /// Carries only a mutable Name string.
    /// </summary>
    public class TagDataChartName : Tag{
        public string Name;
	}

    public class TagBackground : Tag{
        /// <summary>
        /// One entry per panel, each holding its own panel index, alongside the bgBrush that the
        /// whole tag holds.
        /// </summary>
        public List<TagBackgroundPerPanel> PerPanel;
        public object bgBrush; // Brush or Image

        /// <summary>
        /// Three overloads accept a Brush, an Image or a Color. Each matches a constructor of
        /// TagBackgroundPerPanel, and the private SetBackgroundPerPanel takes an already built
        /// entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackgroundPerPanel(int panel, Brush brush) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackgroundPerPanel(int panel, Image image) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackgroundPerPanel(int panel, Color color) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void SetBackgroundPerPanel(int panel, TagBackgroundPerPanel perPanel) { }

		/// <summary>
		/// Its constructors are internal, so only code in the same assembly creates entries. Panel
		/// is readonly and can be set only inside these constructors.
		/// </summary>
		public class TagBackgroundPerPanel{
            public readonly int Panel;
            public object bgBrush; // Brush or Image
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal TagBackgroundPerPanel(int panel) { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal TagBackgroundPerPanel(int panel, Brush brush) {
				
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal TagBackgroundPerPanel(int panel, Image image) {
				
			}

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal TagBackgroundPerPanel(int panel, Color color) {
				
			}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveBackgroundPerPanel(int panel) {
			
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagBackgroundPerPanel GetBackgroundPerPanel(int panel) {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void FillRectangle(Graphics g, Rectangle rect) {
		}

        /// <summary>
        /// Static overload that takes the brush as an object, so either form bgBrush can hold may
        /// be passed. It is told apart from the virtual instance FillRectangle by its extra first
        /// parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FillRectangle(object brush, Graphics g, Rectangle rect) {
			
		}

        /// <summary>
        /// The four constructors mirror the AddBackgroundPerPanel overloads: none, Brush, Image or
        /// Color.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagBackground() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagBackground(Brush brush) {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagBackground(Image image) {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TagBackground(Color color) {}        
	}
}
