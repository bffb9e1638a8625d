/*
 * Abstract serializable template that keeps a chart drawing's pen, colours, lock, auto-scale and
 * magnetize flags, extension settings and per-line pens so they can be stored as XML and put on
 * other drawings. GetDefaultTags reads these from a Taggable, and AddDefaultTags2Drawing writes
 * the same fields back; ApplyToDrawing instead uses the Lines list and BackColor. Colours are kept
 * as decimal ARGB strings. Tags are read or updated only when the drawing already carries them,
 * and none are added.
 */
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Plugins;
using ValbeZa.UserSettings;

namespace ValbeZa.ChartManager.DrawingTemplate
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Xml.Serialization;
    using DRASALIA;
    using DRASALIA.Tags;
    using System.Reflection;

 [ Serializable ]
 public abstract class BaseDrawingTemplateItem : TemplateItem
 {
  #region Constructor

  /// <summary>
  /// Leaves every field at its default, including a null Lines, for XmlSerializer to fill.
  /// </summary>
  protected BaseDrawingTemplateItem( )
  {
  }
  protected BaseDrawingTemplateItem( Taggable taggable )
  {
   GetDefaultTags( taggable );
  }

  #endregion
  #region Properties

  private List <XmlPen> m_lines;
  // A line without a begin or end pen keeps a null in its place (ApplyToDrawing reads them by index).
  [ XmlElement( IsNullable = true ) ]
  public List <XmlPen> Lines
  {
   get { return m_lines; }
   set { m_lines = value; }
  }

  /// <summary>
  /// The tag transfer methods here neither read nor set it, and Clone gives the copy the same list.
  /// </summary>
  private List <string> m_FillColor;
  [ XmlElement ]
  public List <string> FillColors
  {
   get { return m_FillColor; }
   set { m_FillColor = value; }
  }

  private float m_width;
  [ XmlAttribute ]
  public float Width
  {
   get { return m_width; }
   set { m_width = value; }
  }
  private DashStyle m_style;
  [ XmlAttribute ]
  public DashStyle Style
  {
   get { return m_style; }
   set { m_style = value; }
  }
  /// <summary>
  /// Holds decimal ARGB text; for example, opaque black is "-16777216". AddDefaultTags2Drawing
  /// parses it with Convert.ToInt32, so a colour name is not accepted here.
  /// </summary>
  private string m_penColor;
  [ XmlAttribute ]
  public string PenColor
  {
   get { return m_penColor; }
   set { m_penColor = value; }
  }
  private string m_backColor;
  [ XmlAttribute ]
  public string BackColor
  {
   get { return m_backColor; }
   set { m_backColor = value; }
  }


  private bool m_shouldIgnoreAutoScale;
  [ XmlAttribute ]
  public bool ShouldIgnoreAutoScale
  {
   get { return m_shouldIgnoreAutoScale; }
   set { m_shouldIgnoreAutoScale = value; }
  }
  private bool m_isLocked;
  [ XmlAttribute ]
  public bool IsLocked
  {
   get { return m_isLocked; }
   set { m_isLocked = value; }
  }
  private MagnetizeType m_magnetize;
  [ XmlAttribute ]
  public MagnetizeType Magnetize
  {
   get { return m_magnetize; }
   set { m_magnetize = value; }
  }
  private int m_extensionDirection;
  [ XmlElement ]
  public int ExtensionDirection
  {
   get { return m_extensionDirection; }
   set { m_extensionDirection = value; }
  }
  private int m_flag;
  [ XmlElement ]
  public int ExtensionMovement
  {
   get { return m_flag; }
   set { m_flag = value; }
  }
  private int m_extensionMovement;
  [ XmlElement ]
  public int Flag
  {
   get { return m_extensionMovement; }
   set { m_extensionMovement = value; }
  }
  private object m_extension;
  [ XmlElement ]
  public object Extension
  {
   get { return m_extension; }
   set { m_extension = value; }
  }

  [ XmlElement ]
  public bool IsGlobalDrawing { get; set; }

  /// <summary>
  /// Whether a drawing made from the template keeps the colour it was created with (the templates' editor sets it).
  /// </summary>
  [ XmlAttribute ]
  public bool UseCreationColor { get; set; }

  /// <summary>
  /// In case the Drawing Template Item can only have one color (like an horizontalline or
  /// a text template), the color can be transfered using this method
  /// otherwise it should return null
  /// </summary>
  [ XmlIgnore ]
  public virtual string MainColor { get { return null; } }


  public string Font { get; set; }

  #endregion

  #region To and from DrawingWorkspaceItem

  /// <summary>
  /// Captures the drawing's pen and, where present, its lock, auto-scale and magnetize tags, plus
  /// the values from IChartExtensible, IFlag, IExtendable and ExtensionBase when the drawing is one
  /// of these.
  /// </summary>
  protected void GetDefaultTags( Taggable taggable )
  {
   PenColor = taggable.Pen.Color.ToArgb().ToString();
   Width = taggable.Pen.Width;
   Style = taggable.Pen.DashStyle;
   // A missing tag leaves the property at its default, which is false or the default
   // MagnetizeType.
   var workspaceLock = taggable.GetTag<WorkspaceLockTag>( false );
   if( workspaceLock != null )
        IsLocked = workspaceLock.Locked;
   var workspaceIgnore = taggable.GetTag<IgnoreAutoScaleTag>( false );
   if( workspaceIgnore != null )
        ShouldIgnoreAutoScale = workspaceIgnore.Ignore;
   var magnetizeTag = taggable.GetTag<MagnetizeTag>( false );
   if( magnetizeTag != null )
   {
        Magnetize = magnetizeTag.Type;
   }
   if( taggable is IChartExtensible )
        ExtensionDirection = ( taggable as IChartExtensible ).ExtensionDirection;
   if( taggable is IFlag )
        Flag = ( taggable as IFlag ).Flag;
   if( taggable is IExtendable )
        ExtensionMovement = ( taggable as IExtendable ).ExtensionMovement;
   if( taggable is ExtensionBase )
   {
        if( ( taggable as ExtensionBase ).Extension != null )
        {
         var type = ( taggable as ExtensionBase ).Extension.GetType();
            Extension = Activator.CreateInstance( type );
            foreach( var field in type.GetFields() )
         {
           // This tests the type rather than the field, so for a non-serializable extension type
           // no field is copied and Extension keeps its freshly constructed values.
           if( !type.IsSerializable )
             continue;
             if( field.IsSpecialName )
             continue;
             // Field values are copied as they are, so reference-type fields point to the same
             // objects as the drawing's extension.
             field.SetValue( Extension, field.GetValue( ( taggable as ExtensionBase ).Extension ) );
         }
        }
   }
  }

  /// <summary>
  /// Writes the captured settings back, replacing the drawing's pen with a new one built from
  /// PenColor, Width and Style.
  /// </summary>
  protected void AddDefaultTags2Drawing( Taggable taggable )
  {
   taggable.Pen = new Pen( Color.FromArgb( Convert.ToInt32( PenColor ) ), Width );
   taggable.Pen.DashStyle = Style;
   var workspaceLock = taggable.GetTag<WorkspaceLockTag>( false );
   if( workspaceLock != null )
        workspaceLock.Locked = IsLocked;
   var workspaceIgnore = taggable.GetTag<IgnoreAutoScaleTag>();
   if( workspaceIgnore != null )
        workspaceIgnore.Ignore = ShouldIgnoreAutoScale;
   var magnetizeTag = taggable.GetTag<MagnetizeTag>( false );
   if( magnetizeTag != null )
   {
        magnetizeTag.Type = Magnetize;
   }
   if( taggable is IChartExtensible )
        ( taggable as IChartExtensible ).ExtensionDirection = ExtensionDirection;
   if( taggable is IFlag )
        ( taggable as IFlag ).Flag = Flag;
   if( taggable is IExtendable )
        ( taggable as IExtendable ).ExtensionMovement = ExtensionMovement;
   // The drawing must already hold an extension. Its type decides which public fields are read, so
   // Extension has to be that type or derived from it for FieldInfo.GetValue to succeed.
   if( taggable is ExtensionBase && Extension != null )
   {
        var type = ( taggable as ExtensionBase ).Extension.GetType();
        foreach( var field in type.GetFields() )
        {
         field.SetValue( ( taggable as ExtensionBase ).Extension, field.GetValue( Extension ) );
        }
   }
  }

  #endregion

  #region Clone

  public override object Clone()
  {
   // MemberwiseClone is shallow: the copy shares FillColors and Extension with this item, and only
   // Lines is replaced.
   var item = MemberwiseClone() as BaseDrawingTemplateItem;
   item.Lines = MyExtensions.Clone( Lines );
   item.IsGlobalDrawing = IsGlobalDrawing;
   item.ExtensionDirection = ExtensionDirection;
            item.Flag = Flag;
            item.ExtensionMovement = ExtensionMovement;
   item.Extension = Extension;
   return item; 
  }

  #endregion

  #region Interface

  /// <summary>
  /// Puts the template's line pens and back colour on a drawing; unlike AddDefaultTags2Drawing, it
  /// leaves the tags untouched.
  /// </summary>
  public void ApplyToDrawing( Taggable drawing )
  {
   // Lines must be non-null and hold at least one entry; entry 0 becomes the drawing's main pen.
   var templatePen = Lines[ 0 ].CreatePen();
   drawing.Pen = templatePen;
   // The colour is first resolved as a name and then replaced if BackColor parses as an integer.
   // For example, "Red" gives Color.Red, while "-65536" gives opaque red through FromArgb.
   var color = Color.FromName( this.BackColor );
   int backArgb;

   var chartLine = drawing as ChartLine;

                    if( int.TryParse( this.BackColor, out backArgb ) )
                        color = Color.FromArgb( backArgb );

   // Only ChartLine drawings read more entries. Index 2 is the begin pen and index 3 the end pen,
   // each paired with a brush of the back colour. Index 1 is not read, and a null entry leaves
   // that end unchanged.
   if( chartLine != null )
   {
        //line-begin needs color AND fillcolor
    if( Lines[ 2 ] != null )
    {
     chartLine.BeginPen = Lines[ 2 ].CreatePen();
     chartLine.BeginBrush = new SolidBrush( color );
    }

        //line-end needs color AND fillcolor
        if( Lines[ 3 ] != null )
    {
     chartLine.EndPen = Lines[ 3 ].CreatePen();
     chartLine.EndBrush = new SolidBrush( color );
    }
           

            if( chartLine.ExtendXEnd )
   {
     chartLine.ExtendXEnd = true;
   }
   else if( chartLine.ExtendXBegin )
   {
     chartLine.ExtendXBegin = true;
   }
    
  }
  }
  #endregion

  #region Load

  /// <summary>
  /// Puts the tags of the template's kind on a drawing made from it.
  /// </summary>
  protected virtual void AddTags2Drawing( Taggable taggable )
  {
   // Fibonacci and text templates override this with empty bodies, so this method does not run the
   // default transfer for them.
   AddDefaultTags2Drawing( taggable );
  }

  public abstract void InitFromTag(Tag tag);

  #endregion
    }
}
