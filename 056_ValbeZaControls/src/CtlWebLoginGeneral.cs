/*
 * Base control for a web login or join window that holds the core, a browser component and login
 * data. It can fill named HTML form fields from YardsLoginData.FormFillProperties by running
 * script in the browser. Its document-completed and navigated handlers are virtual and do nothing
 * here.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Web;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using JetBrains.Annotations;

namespace ValbeZa.Controls
{
    public class CtlWebLoginGeneral : AlroniaBaseUserControl
    {
        public enum ZendaRiaWebWndPopupMode
        {
            Login,
            Join
        }

        public ICore Core { get; }

        protected readonly IBrowserComponent _webBrowser;

        protected YardsLoginData _loginData;
        protected readonly ZendaRiaWebWndPopupMode WndMode;

        private IContainer components;

        public CtlWebLoginGeneral([NotNull] ICore core, [NotNull] YardsLoginData loginData)
        {

        }

        public override void OnClosed()
        {
            
        }

        protected virtual void OnWebBrowserDocumentCompleted([CanBeNull] object sender, [NotNull] Uri uri)
        {
            
        }

        protected virtual void OnWebBrowserNavigated([CanBeNull] object sender, [NotNull] Uri uri)
        {
            
        }

        protected async Task<bool> PassJoinParametersIfPossible([NotNull] IBrowserComponent browser, [NotNull] YardsLoginData data)
        {
            // Fills the fields one pair at a time in enumeration order, awaiting each script, and
            // returns false at the first pair that reports false.
            foreach (var pair in data.FormFillProperties)
            {
                if (!await SetValueHtml(browser, pair.Key, pair.Value))
                    return false;
            }

            return true;
        }

        private static async Task<bool> SetValueHtml([NotNull] IBrowserComponent browser, [NotNull] string key, [NotNull] string value)
        {
            // Both strings are JavaScript-escaped, so quotes or backslashes in them cannot end the
            // single-quoted literals in the script.
            var encodedKey = HttpUtility.JavaScriptStringEncode(key);
            var encodedValue = HttpUtility.JavaScriptStringEncode(value);
            // Sets the value of the first element with that name attribute; the script's result is
            // not read, so true is returned once evaluation finishes.
            await browser.EvaluateJsAsync($"document.getElementsByName('{encodedKey}')[0].value = '{encodedValue}'; return true;");
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
