/*
 * Injects a script into a WinForms HtmlDocument by creating a script element, setting its text
 * through the mshtml COM interface, and appending it to the first head element.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Helper.Extensions
{
    public static class HtmlDocumentExtensions
    {
        public static void AddScript(this HtmlDocument document, string script)
        {
            // A null document or a blank script is silently ignored, while a failed element
            // creation or a missing head raises ApplicationException.
            if (document == null || string.IsNullOrWhiteSpace(script))
            {
                return;
            }

            HtmlElement scriptElement = document.CreateElement("script");
            if (scriptElement == null)
            {
                throw new ApplicationException("Failed to create script element.");
            }

            // The underlying DOM object is cast to the COM interface because the script text is
            // set through it.
            mshtml.IHTMLScriptElement scriptObject = (mshtml.IHTMLScriptElement)scriptElement.DomElement;
            scriptObject.text = script;

            var head = document.GetElementsByTagName("head");
            if (head == null || head.Count == 0)
            {
                throw new ApplicationException("Head element not found.");
            }

            head[0].AppendChild(scriptElement);
        }
    }
}
