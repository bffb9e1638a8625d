namespace ValbeZa.Notes
{
	/// <summary>
	/// Says whether a note applies generally or belongs to one traded instrument.
	/// </summary>
	public enum NoteStyle
	{
		General,
		Instrument,
		// The looks of the notes window.
		Default,
		BlackBoard
	}
}
