/*
 * Keeps a set of system errors keyed by id, each with its own expiry, and shows "OK", "ERROR" or
 * "ERRORS" with the error texts as tooltip. AddError and RemoveError change the set and purge
 * expired entries at once, but only the timer's ticks, which pass a sender, also redraw the label,
 * so a change appears on the next tick. Expired entries are dropped on each purge without any call
 * to RemoveError.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.GuiManager.Properties;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.GuiManager.StatusBar
{
    internal sealed partial class SystemStatusControl : StatusBarControlBase
    {
        #region inner class

        /// <summary>
        /// An error text with an absolute expiry taken from the clock at construction; HasExpired
        /// turns true only once the time is strictly past it, so a 30 s expiry holds for the first
        /// 30 s after creation.
        /// </summary>
        private class SystemError
        {
            private readonly DateTime expirationTime;
            private readonly string errorText;

            #region constructor
            public SystemError(string errorText, TimeSpan expiryIn)
            {
                this.expirationTime = DateTime.Now.Add(expiryIn);
                this.errorText = errorText;
            }
            #endregion constructor

            #region properties
            public string ErrorText
            {
                get { return errorText; }
            }

            public bool HasExpired
            { get { return (DateTime.Now > this.expirationTime); } }
            #endregion properties
        }

        #endregion inner class

        private static readonly string SYSTEM_ERROR_DEFAULT_TOOLTIP = Resources.Str_AtStatusStatusPanel_StatusOK_Tooltip;
        readonly Dictionary<string, SystemError> systemErrorList;
    
        #region member
        string lastToolTip;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.FlowLayoutPanel statusBarLayout;
        private System.Windows.Forms.ToolTip statusToolTip;
        private System.Windows.Forms.Label captionLabel;
        private System.Windows.Forms.Timer systemErrorCheckTimer;
        #endregion member

        #region constructor
        public SystemStatusControl()
        {
            InitializeComponent();
            this.systemErrorList = new Dictionary<string, SystemError>();
        }
        #endregion constructor

        #region public methods
        /// <summary>
        /// Error verwalten
        /// </summary>
        /// <param name="errorId">Eindeutige ID. Wenn eine ErrorID hinzugefuegt wird, die schon vorhanden ist, wird nur die Nachricht und die aktualisiert.</param>
        /// <param name="errorText">Errortext welcher zum Tooltip hinzugefuegt wird</param>
        /// <param name="expiryIn">Ablaufzeitpunkt fuer den Fehler. Wird verwendet um Fehler auch ohne expliziten RemoveError() wieder aus der Liste zu entfernen.</param>
        public void AddError(string errorId, string errorText, TimeSpan expiryIn)
        {
            // An existing id is replaced outright, so both the text and the expiry restart.
            if (systemErrorList.ContainsKey(errorId))
                systemErrorList[errorId] = new SystemError(errorText, expiryIn);
            else
                systemErrorList.Add(errorId, new SystemError(errorText, expiryIn));

            systemErrorCheckTimer_Tick(null, EventArgs.Empty);
        }

        public void RemoveError(string errorId)
        {
            if (systemErrorList.ContainsKey(errorId))
            {
                // Unknown ids change nothing and skip the purge.
                systemErrorList.Remove(errorId); ;
               systemErrorCheckTimer_Tick(null, EventArgs.Empty);
            }

        }
        /// <summary>
        /// Counts entries not yet purged, which can include errors already past their expiry until
        /// the next tick or change.
        /// </summary>
        public int ErrorCount
        {
            get { return systemErrorList.Count; }
        }
        #endregion public methods

        private void UpdateDisplayErrors()
        {
            string toolTipText = string.Empty;
            
            // Zero errors give "OK" with the default tooltip, exactly one gives "ERROR" with its
            // text, and two or more give "ERRORS" with each text on its own line, ending with a
            // newline.
            if (systemErrorList.Count < 1)
            {
                statusLabel.Text = "OK";
                toolTipText = SYSTEM_ERROR_DEFAULT_TOOLTIP;
            }
            else if (systemErrorList.Count > 1)
            {
                statusLabel.Text = "ERRORS";
                foreach (KeyValuePair<string, SystemError> pair in systemErrorList)
                    toolTipText += pair.Value.ErrorText + Environment.NewLine;
            }
            else
            {
                statusLabel.Text = "ERROR";
                foreach (KeyValuePair<string, SystemError> pair in systemErrorList)
                    toolTipText = pair.Value.ErrorText;
            }

            // show the tooltip only if the text has changed;
            // so you can close it
            if (toolTipText != lastToolTip)
            {
                statusToolTip.SetToolTip(this, toolTipText);
                lastToolTip = toolTipText;
            }
        }

        private void systemErrorCheckTimer_Tick(object sender, EventArgs e)
        {
            // Expired keys are collected first because a Dictionary cannot be changed while it is
            // being enumerated.
            List<string> remove = new List<string>();

            // remove expired keys
            foreach (KeyValuePair<string, SystemError> pair in systemErrorList)
                if (pair.Value.HasExpired)
                    remove.Add(pair.Key);

            foreach (string key in remove)
                systemErrorList.Remove(key);

            if (sender != null)
                UpdateDisplayErrors();
        }
        #region OnClosing
        /// <summary>
        /// Cleans any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion OnClosing
    }
}
