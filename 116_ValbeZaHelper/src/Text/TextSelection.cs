/*
 * Carries a text selection for a markdown editor: TextSelection holds the selected text and its
 * start and end offsets, and SelectionEventArgs wraps one as event data.
 */
#region Using directives

using System.Runtime.CompilerServices;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.Text
{
    /// <summary>
    /// For using with Markdown Editor
    /// </summary>
    public sealed class SelectionEventArgs : Plugins.EventArgs<TextSelection>
    {
        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SelectionEventArgs()
        {
        }

        #endregion
    }

    /// <summary>
    /// MarkdownFormatHelper takes Start as the length of the text before the selection and End as
    /// the offset where the text after it begins, so End is exclusive. Nothing here checks that
    /// Text matches that range or that Start is not greater than End.
    /// </summary>
    public class TextSelection
    {
        #region Variables
        private string _Text;
        private int _Start;
        private int _End;

        #endregion

        #region Properties

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Text = value;
            }
        }

        public int Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Start;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Start = value;
            }
        }

        public int End
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._End;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._End = value;
            }
        }
        #endregion
    }
}
