/*
 * Holds a pen's colour, width and dash style in XML-serializable form, and CreatePen rebuilds a
 * System.Drawing.Pen from them. The colour is kept as a Color and written out as a decimal ARGB
 * string.
 */
using System.Reflection;
using System.Reflection.Emit;

namespace ValbeZa.ChartManager.DrawingTemplate
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Xml.Serialization;


 [ Serializable ]
 public class XmlPen
 {
  #region Properties

  private Color m_color;
  [ XmlAttribute ]
  public string Color
  {
   get
   { return m_color.ToArgb().ToString(); }
   // Integer text goes through FromArgb. Other text must name a static Color property and is
   // matched case-insensitively, so "red" and "Red" both give Color.Red.
   set
   {
        //Workaround, weil wenn die abfrage eine ARGB Farbe ist, Parse fehlschlägt.
        if( !int.TryParse( value, out int intValue ) )
        {
            PropertyInfo propertyInfo = typeof( Color ).GetProperty( value, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase );
            m_color = (Color)propertyInfo.GetValue( null, null );
        }
        else
            m_color = System.Drawing.Color.FromArgb( Convert.ToInt32( value ));
   }
  }

  private float m_width;
  [ XmlAttribute ]
  public float Width
  {
   get { return m_width; }
   set { m_width = value; }
  }

  private DashStyle m_dashstyle;
  [ XmlAttribute ]
  public DashStyle DashStyle
  {
   get { return m_dashstyle; }
   set { m_dashstyle = value; }
  }

  #endregion
  #region Constructor

  public XmlPen( )
  {
  }
  public XmlPen( Pen pen )
  {
   // A null pen leaves the defaults: an empty colour with ARGB 0, width 0 and a solid dash.
   if( pen == null )
    return;
        string color = pen.Color.ToArgb().ToString();
         m_color = System.Drawing.Color.FromArgb( Convert.ToInt32( color ) );
   m_width = pen.Width;
   m_dashstyle = pen.DashStyle;
  }

  #endregion

  #region Interface
  public Pen CreatePen()
  {
   // The colour round-trips through its ARGB string here; for example, opaque red is "-65536".
   return new Pen( System.Drawing.Color.FromArgb( Convert.ToInt32( Color ) ), Width ) { DashStyle = DashStyle };
  }
  #endregion
 }
}
