/*
 * Fills a list-box wrapper with file references from a list of pairs, optionally keeping only
 * those whose file name contains a pattern, and then sets the wrapper's text. It also turns a
 * control's saved state into a preset layout string, taking two named list boxes out of the
 * general state and appending them last.
 */
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Helper.StateSavers;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using Nevron.Drawing;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ValbeZa.Core.Packages.Controls
{
	class ControlHelper
	{
		#region Methods

		public static void FillListBox(AlroniaListBox lb, List<Pair<FileReference, bool>> source, string allName)
		{
			lb.Items.Clear();

			FillListBox(lb.ListBox, source);

			lb.Text = allName;
		}

		public static void FindByContainPatternAndFill(AlroniaListBox lb, List<Pair<FileReference, bool>> source, string pattern, string allName)
		{
			lb.Items.Clear();

			// string.Contains compares case-sensitively, so the pattern must match the file name's
			// case exactly.
			FillListBox(lb.ListBox, source.Where(x => x.A.FileName.Contains(pattern)).ToList());

			lb.Text = allName;
		}

		/// <summary>
		/// Adds only the file reference of each pair; the bool half is not read here.
		/// </summary>
		private static void FillListBox(ListBox a, List<Pair<FileReference, bool>> b)
			=> b.ForEach(x => a.Items.Add(x.A));

		private static void AddItem(Nevron.UI.WinForm.Controls.NListBox a, string b, bool c)
			=> a.Items.Add(new NListBoxItem(b) { Checked = c });

		public static void SavePreset(Control control, PackagePreset preset, ICore core)
		{
			var lb1 = control.GetControl<AlroniaListBox>("cmbBoxImportedPaks");
			var lb2 = control.GetControl<AlroniaListBox>("cmbBoxAllReferences");

			var state = new ControlState(control);

			// Both list boxes are removed from the generic state and deregistered from the
			// window's saveable controls; First throws if either one has no matching property.
			new List<ControlState.Property>
			{
				state.Properties.First(x => x.Type == typeof(AlroniaListBox) && x.Name == lb1.Name),
				state.Properties.First(x => x.Type == typeof(AlroniaListBox) && x.Name == lb2.Name)
			}
			.ForEach(x =>
			{
				state.Properties.Remove(x);
				core.Window.DeregisterSaveableControl(x.Control as ISaveable);
			});

			// There are two slots for each remaining property plus four for the list boxes. With 3
			// properties the array has 10 entries: 0–5 hold name/value pairs and 6–9 hold the
			// boxes' names and texts.
			var strings = new string[state.Properties.Count * 2 + 4];

			for (var i = 0; i < state.Properties.Count; i++)
			{
				strings[2 * i + 0] = state.Properties[i].Name;
				strings[2 * i + 1] = state.Properties[i].Value;
			}

			strings[state.Properties.Count * 2 + 0] = lb1.Name;
			strings[state.Properties.Count * 2 + 1] = lb1.Text;

			strings[state.Properties.Count * 2 + 2] = lb2.Name;
			strings[state.Properties.Count * 2 + 3] = lb2.Text;

			// Entries are joined end to end with no separator between them.
			preset.Layout = string.Concat(strings);
		}

		internal static void OnTreeViewShowToolTip(BaseUserControl control, object sender, MouseEventArgs e, ToolTip ttTreeItem)
		{

		}

		internal static void OnListBoxShowToolTip(BaseUserControl control, ListBox listBox, MouseEventArgs e, ToolTip ttListItem)
		{

		}

		#endregion
	}
}
