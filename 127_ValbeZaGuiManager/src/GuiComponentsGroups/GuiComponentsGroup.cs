/*
 * Group data with equality based only on Id, plus a notification that records whether an
 * instrument was assigned. Two groups with the same Id are equal even if their names differ. New
 * groups all start at Id 0, so unsaved new groups compare equal to one another.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.GuiComponentsGroups
{
    internal partial class GuiComponentsGroup : IGuiComponentsGroup
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Color Color { get; set; }
        public bool IsValid { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as GuiComponentsGroup;
            // Only GuiComponentsGroup instances can match. Other IGuiComponentsGroup classes are
            // never equal.
            return other != null && other.Id.Equals(this.Id);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }

    /// <summary>
    /// Any assignment to Instrument marks it as set, including null. ResetInstrument clears the
    /// value but leaves IsInstrumentSetted true.
    /// </summary>
    internal class GuiComponentsGroupNotification : IGuiComponentsGroupNotification
    {
        private IInstrument _instrument;
        private bool _isInstrumentSetted;

        public IInstrument Instrument
        {
            get
            {
                return _instrument;
            }
            set
            {
                _isInstrumentSetted = true;
                _instrument = value;
            }
        }

        public bool IsInstrumentSetted
        {
            get { return _isInstrumentSetted; }
        }

        public void ResetInstrument()
        {
            _instrument = null;
        }
    }
}
