/*
 * Declares an escort that reports itself as both an entry escort and an add-and-reduce escort and
 * asks for at least ten bars. Its one setting, ShowAll, is exposed as an input parameter and
 * carried over when the escort is cloned.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValbeZa.API;
using ValmeTor.Base;

namespace ValmeTor.EntryEscorts
{
public class Entry_BreakOutPoint2 : EntryBase
{
    /// <summary>
    /// Backing value for ShowAll, which starts as true until an input or a clone sets it.
    /// </summary>
    private bool showAll = true;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool IsEntryEscort()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool IsAddAndReduceEscort()
    {
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetMinimumBars()
    {
        return 10;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object CloneEscort()
    {
        // A clone gets a fresh instance with only the ShowAll setting copied over through the
        // property.
        return new Entry_BreakOutPoint2 { ShowAll = ShowAll };
    }

    [Browsable(false)]
    [XmlIgnore]
    public SByteSeries Occurance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return null;
        }
    }

    [Description("")]
    [InputParameter]
    public bool ShowAll
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return showAll;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            showAll = value;
        }
    }
}
}
