/*
 * Holds the chats layout as two XML attributes: the list's share of the control's width or height,
 * and the split orientation. Two shared default instances are built once in the static
 * constructor.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.ZendaRia.Properties;

namespace ValbeZa.ZendaRia.Controls.Chat;

public class ZendaRiaChatsLayoutWorkspaceState
{
	/// <summary>
	/// A fraction of the width when horizontal or of the height when vertical, as CtlWebChats.Save
	/// computes it.
	/// </summary>
	private double listWidthRatio;

	private System.Windows.Forms.Orientation orientation;

	/// <summary>
	/// These are shared static instances, so changing one of their properties changes the default
	/// for every caller that reads it.
	/// </summary>
	public static readonly ZendaRiaChatsLayoutWorkspaceState DefaultMcState;

	public static readonly ZendaRiaChatsLayoutWorkspaceState DefaultAtState;

	[XmlAttribute]
	public double ListWidthRatio
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return listWidthRatio;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			listWidthRatio = value;
		}
	}

	[XmlAttribute]
	public System.Windows.Forms.Orientation Orientation
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return orientation;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			orientation = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ZendaRiaChatsLayoutWorkspaceState()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static ZendaRiaChatsLayoutWorkspaceState()
	{
		DefaultMcState = new ZendaRiaChatsLayoutWorkspaceState
		{
			Orientation = System.Windows.Forms.Orientation.Horizontal,
			ListWidthRatio = 0.5
		};
		// Vertical with the list taking 0.3 of the size, where DefaultMcState is horizontal at
		// 0.5.
		DefaultAtState = new ZendaRiaChatsLayoutWorkspaceState
		{
			Orientation = System.Windows.Forms.Orientation.Vertical,
			ListWidthRatio = 0.3
		};
	}
}
