#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using NodaTime.Text;

using Markdig;

#endregion

// ReSharper disable once CheckNamespace
namespace ValbeZa.Helper.Text
{
    public static class MarkdownFormatHelper
    {
        #region Constants

        public const string StrikethroughSymbols = "~~";
        public const string ItalicSymbols = "*";
        public const string BoldSymbols = "**";
        public const string HeadingSymbols = "# ";

        #endregion

        #region Methods

        /// <summary>
        /// Toggles Markdown markers around the selection. When the trimmed selection already starts
        /// and ends with symbols, they are removed; otherwise they are added. An empty string is
        /// returned when there is nothing to remove and the selection spans one character or less.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string AddSymbolsToSelectedText(TextSelection selection, string text, string symbols, bool addToEnd = true)
        {
            string resultText = "";

            string preSelectedText;
            string suffix;

            if (!StartAndEndWithSymbols(selection.Text, symbols))
            {
                preSelectedText = addToEnd
                    ? text.Substring(0, selection.Start)
                    : text.Substring(0, selection.Start - symbols.Length);
                string startOfSelectedText = selection.Text;
                string endOfSelectedText = "";
                suffix = addToEnd ? text.Substring(selection.End) : text.Substring(selection.End + symbols.Length);
                
                int index;
                // Add symbols only to words from the selection inclusively.
                
                // Case 1: Symbols are after last space symbol.
                // For example: We never give up. (space is marked with '|')
                // 1.1 Selection: "up." -> "up.|"
                // 1.2 Selection: "We|never|give|up." -> "**We**|**never**|**give**|**up.**"
                if ((index = startOfSelectedText.LastIndexOf(" ", StringComparison.Ordinal)) != -1)
                {
                    startOfSelectedText = addToEnd
                        ? startOfSelectedText.Insert(index, symbols)
                        : startOfSelectedText.Insert(index + 1, symbols);

                    startOfSelectedText += symbols;

                }
                // Case 2: Symbols are in the middle of words (no spaces)
                // For example: All hope is not lost.
                // 2.1 All hope is no(support)|t lost.       ->   All hope is **not**| lost.
                // 2.2 All hope is not(you)| lost.           ->   All hope is **not| lost
                // 2.3 All hope is not|(virus) lost          ->   All hope is not**|** lost
                else
                {
                    // 1)
                    if (addToEnd)
                    {
                        // Special case if only one word and expanded inside. Likewise 2.2
                        if (index == -1)
                            startOfSelectedText = symbols + startOfSelectedText + symbols;
                    }
                    else
                    {
                        // Special case if only one word and expanded outside. Likewise 2.3
                        if(index == -1 || (index != preSelectedText.Length - 1))
                            foreach (var c in symbols)
                                startOfSelectedText = startOfSelectedText.Insert(index + 1, symbols);
                    }

                    // 2)
                    if ((index = endOfSelectedText.IndexOf(" ", StringComparison.Ordinal)) != -1)
                    {
                        endOfSelectedText = addToEnd
                            ? endOfSelectedText.Insert(index, symbols)
                            : endOfSelectedText.Insert(index + 1, symbols);
                    }
                    else
                    {
                        // Special case if only one word and expanded outside. Likewise 2.2
                        if (!addToEnd)
                            for (int i = 0; i < symbols.Length; i++)
                                endOfSelectedText = endOfSelectedText.Insert(0, symbols);
                    }
                }

                resultText = preSelectedText + startOfSelectedText + endOfSelectedText + suffix;
            }
            else if ((selection.End - selection.Start) > 1)
            {
                preSelectedText = text.Substring(0, selection.Start);
                suffix = text.Substring(selection.End);
                // Removes every occurrence of symbols inside the selection, not just the outer
                // pair.
                resultText = preSelectedText + selection.Text.Replace(symbols, "") + suffix;
            }

            return resultText;
        }

        /// <summary>
        /// Trims first, so leading or trailing whitespace does not affect the check. Text shorter
        /// than symbols returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool StartAndEndWithSymbols(string text, string symbols)
        {
            text = text.Trim();
            
            var index = text.Length - symbols.Length;
            // For "**" and "**x**" both checks pass; "*" against "**" fails the length check.
            var startWithSymbols = text.Length >= symbols.Length &&
                                     text.Substring(0, symbols.Length) == symbols;
            var endWithSymbols = text.Length >= symbols.Length && 
                                     text.Substring(index >= 0 ? index : 0, symbols.Length) == symbols;
            return startWithSymbols && endWithSymbols;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FromMarkdownToHtml(string text, Color? foreColor = null, Color? backColor = null)
        {
            // A null or empty string is returned as it is, with no style blocks added.
            if (!string.IsNullOrEmpty(text))
            {
                var html = Markdown.ToHtml(text);

                if (foreColor != null)
                {
                    // ColorTranslator.ToHtml gives a named colour or a #RRGGBB value, used here as
                    // CSS.
                    var toInsert = $"<style>body {{ color : {ColorTranslator.ToHtml(foreColor.Value)}; }}</style>";
                    html = html.Insert(0, toInsert);
                }
                if (backColor != null)
                {

                    // Inserted at position 0 after the foreground style, so the background style
                    // comes first in the result.
                    var toInsert = $"<style>html {{ background-color : {ColorTranslator.ToHtml(backColor.Value)}; }}</style>";
                    html = html.Insert(0, toInsert);
                }

                return html;
            }

            return text;
        }

        #endregion
    }
}
