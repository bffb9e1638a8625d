/*
 * Captures toolbar state into XML-serializable objects and applies it back later. The two save
 * entry points share SaveState, which records visibility, location and one NCommandState per
 * command; the docking variant then adds dock style, floating location and floating size. The
 * restore methods find each saved command by Id on the toolbar itself, then fall back to a wider
 * set of toolbars. A separate overload summarises a whole docking-toolbar collection, keyed by
 * toolbar name rather than command Id. A null state makes either restore method do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

using System.Xml.Serialization;
using Activator = System.Activator;
using Control = System.Windows.Forms.Control;
using DockStyle = System.Windows.Forms.DockStyle;
using NComboBox = Nevron.UI.WinForm.Controls.NComboBox;
using NControl = Nevron.UI.WinForm.Controls.NControl;


namespace ValbeZa.Helper.StateSavers
{	
	public static class ToolbarStateSaver
	{
		
		
		public static ToolbarState SaveToolbarState(NToolbar toolbar)
		{		
			return Helper.StateSavers.ToolbarStateSaver.SaveState<ToolbarState>(toolbar);
		}		
		
		
		public static ToolbarDockingState SaveDockingToolbarState(NDockingToolbar toolbar)
		{		
			// SaveState only knows ToolbarState members, so the docking-only fields are copied
			// afterwards on the returned object.
			ToolbarDockingState state = Helper.StateSavers.ToolbarStateSaver.SaveState<ToolbarDockingState>(toolbar);
			state.DockStyle = toolbar.DockStyle;
			state.FloatingLocation = toolbar.FloatingLocation;
			state.FloatingSize = toolbar.FloatingSize;
			return state;
		}
		
		
		/// <summary>
		/// Shared by both save entry points; only visibility, location and per-command visibility
		/// are filled here, and SaveDockingToolbarState adds the docking fields.
		/// </summary>
		private static T SaveState<T>(NToolbar toolbar) where T : ToolbarState, new()
		{		
			T state = new T();
			
			state.Visible = toolbar.Visible;
			state.Location = toolbar.Location;
			
			// Commands is created lazily by its getter, so Add works on a freshly constructed T
			// without further setup.
			foreach (NCommand command in toolbar.Commands)
				state.Commands.Add(new NCommandState(){Id = command.Id, IsVisible = command.IsVisible});
			
			return state;
		}
		
		
		public static void RestoreToolbarState(NToolbar toolbar, ToolbarState state, ICore core)
		{		
			if (state != null)
			{				
				toolbar.Visible = state.Visible;
				toolbar.Location = state.Location;
				
				foreach (NCommandState commandState in state.Commands)
				{					
					NCommand command = toolbar.Commands.Get(commandState.Id);
					
					// command id has changed: search by name					
					if (command == null)	
					{						
						// The fallback scans every NToolbar among the parent's controls, including
						// this one, so a command moved to a sibling toolbar is still found;
						// without a parent the result stays null.
						command = toolbar.Parent?.Controls.OfType<NToolbar>().SelectMany(t => t.Commands).FirstOrDefault(c => c.Id == commandState.Id);
					}
					
					// command existis
					if (command != null)

					{						
						command.IsVisible = commandState.IsVisible;
				    }
				    else
				    {
				        // Only this toolbar's command Ids are listed, which helps compare the
				        // saved Id with what is actually present.
				        core.Log.Info(InfoLogLevel.Info, "ToolbarStateSaver", "Could not find command for state " + commandState.Id);
				        core.Log.Info(InfoLogLevel.Info, "ToolbarStateSaver", "Available commands are");
				        string availableCommands = String.Join(", ", toolbar.Commands.Select(en => en.Id));
				        core.Log.Info(InfoLogLevel.Info, "ToolbarStateSaver", availableCommands);
				    }
				}
			}
		}
		
		
		public static void RestoreDockingToolbarState(NDockingToolbar toolbar,
			NCommandBarsManager manager, ToolbarDockingState state, ICore core)
		{		
			if (state != null)
			{				
				toolbar.Visible = state.Visible;
				toolbar.Location = state.Location;
				toolbar.DockStyle = state.DockStyle;
				// Manual start position lets the floating form use the restored FloatingLocation
				// instead of a position picked by Windows Forms.
				toolbar.FloatingForm.StartPosition = FormStartPosition.Manual;
				toolbar.FloatingLocation = state.FloatingLocation;
				toolbar.FloatingSize = state.FloatingSize;
                // A null saved value leaves the search bar as it is, and so does a toolbar that
                // has no search bar panel.
                if (state.SearchBarVisbile != null && toolbar.ItemsContainer.SearchBarPanel != null)
                {
                    toolbar.ItemsContainer.SearchBarPanel.Visible = (bool) state.SearchBarVisbile;
                }
                
				foreach (NCommandState commandState in state.Commands)
				{					
					NCommand command = toolbar.Commands.Get(commandState.Id);
					
					// command id has changed: search by name					
					if (command == null)	
					{						
						// Here the fallback spans all toolbars of the manager, and commands still
						// not found are skipped without logging.
						command = manager.Toolbars.SelectMany(t => t.Commands).FirstOrDefault(c => c.Id == commandState.Id);
					}
					
					if (command != null)					
						command.IsVisible = commandState.IsVisible;
				}
			}
		}
		
		
		/// <summary>
		/// Each recorded entry uses the toolbar Name as Id. The order is visible toolbars with
		/// WrapState None, then visible WrapRight, then hidden ones. For hidden A, visible
		/// WrapRight B and visible None C, the order is C, B, A. Visible toolbars with any other
		/// WrapState are not recorded, and location and floating fields keep their defaults.
		/// </summary>
		public static ToolbarDockingState SaveDockingToolbarState(NDockingToolbarCollection commandManagerToolbars)
		{		
			ToolbarDockingState state = new ToolbarDockingState();
			
			// When no toolbar is visible the dock side keeps its default; otherwise the dock side
			// of the first visible toolbar stands for the whole set.
			NDockingToolbar firstVisible = commandManagerToolbars.FirstOrDefault(e => e.IsVisible);
			if (firstVisible != null)
				state.DockStyle = firstVisible.DockStyle;
			
			// visible and horizontal
			foreach (NDockingToolbar toolbar in commandManagerToolbars.FindAll(e => e.IsVisible && e.WrapState == WrapState.None))
				state.Commands.Add(new NCommandState(){Id = toolbar.Name, IsVisible = toolbar.Visible});
			
			// visible and vertical
			foreach (NDockingToolbar toolbar in commandManagerToolbars.FindAll(e => e.IsVisible && e.WrapState == WrapState.WrapRight))
				state.Commands.Add(new NCommandState(){Id = toolbar.Name, IsVisible = toolbar.Visible});
			
			// not visible and wrapped
			foreach (NDockingToolbar toolbar in commandManagerToolbars.FindAll(e => !e.IsVisible))
				state.Commands.Add(new NCommandState(){Id = toolbar.Name, IsVisible = toolbar.Visible});
			
			return state;
		}
	}
	
	public class ToolbarState : ControlStateBase
	{
		/// <summary>
		/// Backs a getter that recreates the list whenever it is null, so Commands never returns
		/// null even after a null assignment.
		/// </summary>
		private List<NCommandState> _commands;
		private bool _Visible;
		private Point _Location;
		
		[XmlElement]
		public List<NCommandState> Commands
		{		
			get
			{				
				if (_commands == null)	
				{					
					_commands = new List<NCommandState>();
				}
				return _commands;
			}
			set
			{				
				_commands = value;
			}
		}
		[XmlAttribute]
		public bool Visible
		{			
			get
			{				
				return _Visible;
			}
			set
			{				
				_Visible = value;
			}
		}
		
		/// <summary>
		/// The Point itself is not serialized. XmlLocation carries it as the "Location" attribute
		/// through the base-class conversion helpers.
		/// </summary>
		[XmlIgnore()]
		public Point Location
		{			
			get
			{				
				return _Location;
			}
			set
			{				
				_Location = value;
				
			}
		}
		
		[XmlAttribute("Location")]
		public string XmlLocation
		{			
			get
			{				
				return ColorToString(_Location);
			}
			set
			{				
				_Location = ColorFromString(value);
				
			}
		}
	}
	
	public class ToolbarDockingState : ToolbarState
	{
		private DockStyle _DockStyle;
		/// <summary>
		/// Nullable so that a missing value can be told apart from false; restore only applies it
		/// when it has a value.
		/// </summary>
		private bool? _SearchBarVisbile;
		private Point _FloatingLocation;
		private Size _FloatingSize;
		
        [XmlAttribute()]
        public DockStyle DockStyle
        {
            get
            {
                return _DockStyle;
            }
            set
            {
                _DockStyle = value;
            }
        }
        
        [XmlElement(IsNullable = true)]
        public bool? SearchBarVisbile
        {
            get { return _SearchBarVisbile; }
            set { _SearchBarVisbile = value; }
        }
		
        [XmlIgnore()]
		public Point FloatingLocation
		{			
			get
			{				
				return _FloatingLocation;
			}
			set
			{				
				_FloatingLocation = value;
				
			}
		}
		
		/// <summary>
		/// The Point is written as the "FloatingLocation" string attribute through the same helpers
		/// used for Location.
		/// </summary>
		[XmlAttribute("FloatingLocation")]
		public string XmlFloatingLocation
		{			
			get
			{				
				return ColorToString(_FloatingLocation);
			}
			set
			{				
				_FloatingLocation = ColorFromString(value);
				
			}
		}
		
		[XmlIgnore()]
		public Size FloatingSize
		{			
			get
			{				
				return _FloatingSize;
			}
			set
			{				
				_FloatingSize = value;
				
			}
		}
		
		/// <summary>
		/// Carries FloatingSize as a string attribute, since the Size property itself is ignored by
		/// the serializer.
		/// </summary>
		[XmlAttribute("FloatingSize")]
		public string XmlFloatingSize
		{			
			get
			{				
				return SizeToString(_FloatingSize);
			}
			set
			{				
				_FloatingSize = SizeFromString(value);
				
			}
		}
		
	}
	
	/// <summary>
	/// Holds a command Id when saved per toolbar, but a toolbar name when saved by the collection
	/// overload.
	/// </summary>
	[Serializable]
	public class NCommandState
	{		
		private string _Id;
		private bool _IsVisible;
		
		[XmlAttribute]
		public string Id
		{			
			get
			{				
				return _Id;
			}
			set
			{				
				_Id = value;
				
			}
		}
		[XmlAttribute]
		public bool IsVisible
		{			
			get
			{				
				return _IsVisible;
			}
			set
			{				
				_IsVisible = value;
				
			}
		}
		
	}
	
}
