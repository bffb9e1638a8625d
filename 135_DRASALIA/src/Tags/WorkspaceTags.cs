namespace DRASALIA.Tags
{
    /// <summary>
    /// Whether a drawing saved with the workspace is locked against the mouse.
    /// </summary>
    public class WorkspaceLockTag : Tag
    {
        public bool Locked;

        public override object Clone() { return MemberwiseClone(); }
    }

    /// <summary>
    /// Whether the chart leaves the drawing out when it scales the panel to its content.
    /// </summary>
    public class IgnoreAutoScaleTag : Tag
    {
        public bool Ignore;

        public override object Clone() { return MemberwiseClone(); }
    }

    /// <summary>
    /// How the drawing's points snap to the bars.
    /// </summary>
    public class MagnetizeTag : Tag
    {
        public MagnetizeType Type;

        public override object Clone() { return MemberwiseClone(); }
    }
}
