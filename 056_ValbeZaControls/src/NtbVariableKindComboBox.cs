/*
 * Lists every NtbVariableType value and exposes the chosen one as Kind. Its items are private
 * structs whose equality compares only the type, so Kind's setter can build a fresh struct and
 * assign it as SelectedItem. Reading Kind gives NotSet whenever the selected value is not an
 * NtbVariableType, for example when nothing is selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TimeFrames;

namespace ValbeZa.Controls
{
    public class NtbVariableKindComboBox : AlroniaComboBox
    {
        /// <summary>
        /// Hiding base Items property, because it may confuse the library user
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Nevron.UI.WinForm.Controls.NListBoxItemCollection Items
        {
            // The collection is hidden from designer serialization, because the constructor fills
            // it itself.
            get { return base.Items; }
        }

        [Category("Time Frame")]
        public NtbVariableType Kind
        {
            // Any selected value that is not an NtbVariableType, null included, reads as NotSet.
            get { return base.SelectedValue is NtbVariableType ? (NtbVariableType)base.SelectedValue : NtbVariableType.NotSet; }
            set
            {
                FetchNtbVariableStructure(value);
            }
        }

        private void FetchNtbVariableStructure(NtbVariableType kind)
        {
            // The description passed here does not matter for matching, because equality compares
            // only the type.
            var ntbVariableStructure = new NtbVariableStructure(kind, kind.ToString());
            // A kind missing from the list is only reported on the console, unless it is NotSet;
            // the assignment below still runs.
            if (!base.Items.Contains(ntbVariableStructure) && kind != NtbVariableType.NotSet)
                Console.WriteLine("No variable of structure found - Forgot to add your NTB-Variable to the plugin collection?");

            base.SelectedItem = ntbVariableStructure;
        }

        public NtbVariableKindComboBox()
        {
            // The member names are set before the items are bound.
            base.ValueMember = "NtbVariableType";
            base.DisplayMember = "Description";
            BindVariableTypes();
        }

        private void BindVariableTypes()
        {
            // Adds one item for each enum value, NotSet included, with the enum name as its text.
            foreach (NtbVariableType variableType in Enum.GetValues(typeof(NtbVariableType)))
                base.Items.Add(new NtbVariableStructure(variableType, variableType.ToString()));
        }

        private struct NtbVariableStructure
        {
            readonly NtbVariableType ntbVariableType;
            readonly string description;

            private string Description
            {
                get { return description; }
            }

            public NtbVariableType NtbVariableType
            {
                get { return ntbVariableType; }
            }
            
            public NtbVariableStructure(NtbVariableType ntbVariableType, string description)
            {
                this.ntbVariableType = ntbVariableType;
                this.description = description;
            }

            public override bool Equals(object obj)
            {
                // Ignores the description, so any two structs holding the same type are equal.
                if (!(obj is NtbVariableStructure)) return false;

                return ((NtbVariableStructure)obj).NtbVariableType == NtbVariableType;
            }

            public override int GetHashCode()
            {
                // Hashes the type alone, in line with Equals.
                return this.ntbVariableType.GetHashCode();
            }

            public override string ToString()
            {
                return this.description;
            }
        }
    }
}
