// Stand-in for the Nevron UI toolkit (not served by any package registry): the style and state
// values the parts set on controls. They are stored only.
using System;

namespace Nevron.UI.WinForm.Controls
{
	public enum AccentColorMenuHandling
	{
		NoFocus
	}

	public enum ButtonContentStyle
	{
		Text,
		Image
	}

	public enum ButtonMode
	{
		PushButton
	}

	public enum ButtonRoundedCornersType
	{
		None,
		All
	}

	public enum ButtonStyle
	{
		Standard,
		AG,
		Flat,
		FlatFrameless
	}

	public enum EButtonStyle
	{
		Default,
		AeroGlossMask,
		ColorFilled,
		Office2007
	}

	public enum EGlassStyle
	{
		Inherit
	}

	public enum EImageDrawMode
	{
		Size
	}

	public enum ELayoutMode
	{
		Text,
		Image
	}

	public enum ENVisualStyle
	{
		Default,
		LiveTile
	}

	public enum ERichTextBoxChildStyle
	{
		Default,
		Flat
	}

	public enum ETextBoxChildStyle
	{
		Default,
		Flat
	}

	public enum ElementAlignment
	{
		Near,
		Center,
		Far
	}

	public enum ElementColorType
	{
		Default
	}

	public enum ElementSizeMode
	{
		Stretch,
		NoStretchCenter
	}

	public enum ExpanderState
	{
		Expanded,
		Collapsed
	}

	public enum GroupBoxStyle
	{
		Default,
		Light,
		Office2003
	}

	public enum InteractiveState
	{
		Normal,
		Hover,
		Pressed,
		Disabled
	}

	public enum NButtonDisplayMode
	{
		Text,
		Image,
		ImageAndText
	}

	public enum NButtonStyle
	{
		Default,
		Blue
	}

	public enum NPredefinedStyleDepth
	{
		Low,
		Medium,
		High
	}

	public enum NPredefinedStyleDirection
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}

	public enum NTreeListDrawSelectedBackgroundMode
	{
		None,
		All,
		HoveredUnselectedItems
	}

	[Flags]
	public enum NControlSides
	{
		None = 0,
		Left = 1,
		Top = 2,
		Right = 4,
		Bottom = 8,
		All = 15
	}

	[Flags]
	public enum PaletteInheritance
	{
		None = 0,
		UseParent = 1,
		PropagateApply = 2,
		All = 3
	}

	[Flags]
	public enum PseudoClasses
	{
		None = 0,
		Default = 1,
		Hover = 2,
		Pressed = 4
	}
}
