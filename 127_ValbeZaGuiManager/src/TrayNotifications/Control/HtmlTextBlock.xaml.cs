/*
 * A WPF user control that shows HTML in the rtbContent rich text box. It converts the HTML to
 * XAML, parses that into a FlowDocument, and maps WinForms colours and fonts to WPF brushes and
 * sizes. Clicks on the content are raised again through its own MouseClick event, with the control
 * as their source. TextColor must be set before TextFont, because the foreground brush is built
 * only inside ApplyFont.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using HTMLConverter;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;

namespace ValbeZa.GuiManager.TrayNotifications.Control
{
	/// <summary>
	/// Interaction logic for HtmlTextBlock.xaml
	/// </summary>
	public partial class HtmlTextBlock : UserControl
	{
	    public delegate void MouseEventHandler(object sender, MouseButtonEventArgs args);
	    private Color _textColor;
        private ElementHost _host;
	    private readonly string _wpfCultureName;

	    private MouseEventHandler _mouseClick;

		public event MouseEventHandler MouseClick
		{
			add { _mouseClick += value; }
			remove { _mouseClick -= value; }
		}

		private bool loaded;

        public HtmlTextBlock()
        {
            InitializeComponent();
            _wpfCultureName = CultureInfo.CurrentUICulture.IetfLanguageTag;
            // Sets WPF text to the current UI culture instead of its default en-US language.
            Language = XmlLanguage.GetLanguage(_wpfCultureName);
            InitializeContextMenu();
        }

		public Font TextFont
		{
			set
			{
			    ApplyFont(value);
		    }
		}

		public new Color TextColor
		{
			get
			{
				return _textColor;
			}

			set
			{
				// Only stored here: the rendered text colour changes on the next TextFont
				// assignment.
				_textColor = value;

			}
		}
		public Color TextSelectedColor { set { } }
        public object Tag { get; set; }


        public ElementHost Host
        {
            set
            {
                _host = value;
            }
            get
            {
                return _host;
            }
        }

		#region Public methods
        public string HtmlText
        {              
            set
            {
                SetHtml(value);
               
            }
        }

        #region BackGroundColor
        public new System.Drawing.Color BackColor
        {
            set
            {
                rtbContent.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(value.A, value.R, value.G, value.B));
            }
        }
        #endregion

        #endregion

        #region Private methods

        private void SetHtml(string html)
        {
            LoadHtml(rtbContent, html);
        }

        private void LoadHtml(RichTextBox richTextBox, string html)
        {
            // A null or empty string leaves the previous document shown.
            if (!string.IsNullOrEmpty(html))
            {
                string xaml = HtmlToXamlConverter.ConvertHtmlToXaml(html, true);
                FlowDocument flowDocument = XamlReader.Parse(xaml) as FlowDocument;
                // If the parsed root is not a FlowDocument, the box keeps its old content and
                // border.
                if (flowDocument == null)
                {
                    return;
                }
                richTextBox.BorderThickness = new Thickness(1);
                richTextBox.Document = flowDocument;
            }
        }

        private void InitializeContextMenu()
		{
		    var contextMenu = new ContextMenu();
		    contextMenu.Items.Add(new MenuItem { Header = "Copy", Command = ApplicationCommands.Copy});
		    contextMenu.Items.Add(new MenuItem { Header = "Select All", Command = ApplicationCommands.SelectAll});
            rtbContent.ContextMenu = contextMenu;
		}

	    private void ApplyFont(Font font)
	    {
	        if (font == null)
	        {
	            // A null font leaves the foreground and all font settings as they were.
	            return;
	        }

	        rtbContent.Foreground = new SolidColorBrush(System.Windows.Media.Color.FromArgb(_textColor.A, _textColor.R, _textColor.G, _textColor.B));
	        rtbContent.FontFamily = new FontFamily(font.Name);
	        // Treats Size as points and converts it to WPF's 1/96-inch units, so 9 points becomes
	        // 9 × 96/72 = 12.
	        rtbContent.FontSize = font.Size * (96.0 / 72.0);
	        rtbContent.FontWeight = font.Bold ? FontWeights.Bold : FontWeights.Normal;
	        rtbContent.FontStyle = font.Italic ? FontStyles.Italic : FontStyles.Normal;
	        // Applies only to the document loaded at this moment; a later HtmlText assignment
	        // replaces it.
	        rtbContent.Document.TextAlignment = TextAlignment.Left;
	    }

        private void OnContentMouseClick(object sender, MouseButtonEventArgs e)
        {
            // The new MouseUp args have timestamp 0 and name this control as Source, so
            // subscribers do not see the inner element that was clicked.
            MouseButtonEventArgs eventArgs =
                new MouseButtonEventArgs(e.MouseDevice, 0, e.ChangedButton)
                {
                    RoutedEvent = Mouse.MouseUpEvent,
                    Source = this
                };

            _mouseClick?.Invoke(this, eventArgs);
        }
        #endregion
    }
}
