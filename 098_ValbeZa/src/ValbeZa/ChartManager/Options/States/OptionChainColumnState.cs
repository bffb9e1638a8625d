/*
 * Settings for one option chain column: its name, which column it shows, and its colour,
 * visibility and width. The column is stored as an int and exposed two ways: ChainColumn gives the
 * enum to code, and Column gives the enum's name as an XML attribute. Name, ChainColumn and
 * DisplayName are XmlIgnore, so in XML only Column carries the column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.Helper;
using ValbeZa.Helper.Reflection;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Xml;
using Newtonsoft.Json;
using ExpandableObjectConverter = System.ComponentModel.ExpandableObjectConverter;

namespace ValbeZa.ChartManager.Options.States
{
  [System.Serializable]
  [System.ComponentModel.TypeConverterAttribute(typeof(ValbeZa.Helper.Reflection.ComplexClassConverter))]
  public class OptionChainColumnState : SettingsBase<OptionChainColumnState>
  {
    public OptionChainColumnState()
    {
    }

    /// <summary>
    /// Name also becomes DisplayName, and DisplayName has no setter, so only this constructor gives
    /// it a value; Width stays 0, the default width.
    /// </summary>
    public OptionChainColumnState(string name, ValbeZa.Plugins.OptionChainColumn column, System.Drawing.Color color, bool visible)
    {
      this._name = name;
      this._displayName = name;
      this._column = (int)column;
      this._color = color;
      this._visible = visible;
    }

    /// <summary>
    /// Colour is written as an element through the XmlColor type; Empty counts as its default
    /// value.
    /// </summary>
    [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Empty")]
    [System.Xml.Serialization.XmlElement(typeof(ValbeZa.Plugins.Xml.XmlColor))]
    public System.Drawing.Color Color
    {
      get
      {
        return this._color;
      }
      set
      {
        this._color = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public string Name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public ValbeZa.Plugins.OptionChainColumn ChainColumn
    {
      get
      {
        return (ValbeZa.Plugins.OptionChainColumn)this._column;
      }
      set
      {
        this._column = (int)value;
      }
    }

    [System.ComponentModel.Browsable(false)]
    [System.Xml.Serialization.XmlIgnore]
    public string DisplayName
    {
      get
      {
        return this._displayName;
      }
    }

    [System.Xml.Serialization.XmlIgnore]
    [System.ComponentModel.Browsable(false)]
    public bool IsValid
    {
      get
      {
        return true;
      }
    }

    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.Browsable(false)]
    public int DisplayIndex
    {
      get
      {
        return 0;
      }
      set
      {
      }
    }

    /// <summary>
    /// Column round-trips the enum by name. The getter returns the member's name, and the setter
    /// parses it back with Enum.Parse, which is case-sensitive, also accepts a numeric string, and
    /// throws ArgumentException for a name that is not in OptionChainColumn.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.Browsable(false)]
    public string Column
    {
      get
      {
        return ((ValbeZa.Plugins.OptionChainColumn)this._column).ToString();
      }
      set
      {
        this._column = (int)System.Enum.Parse(typeof(ValbeZa.Plugins.OptionChainColumn), value);
      }
    }

    [System.Xml.Serialization.XmlAttribute]
    [System.ComponentModel.Description("Is column visible")]
    public bool Visible
    {
      get
      {
        return this._visible;
      }
      set
      {
        this._visible = value;
      }
    }

    [System.ComponentModel.Description("Width of column (0 is default)")]
    [System.Xml.Serialization.XmlAttribute]
    public float Width
    {
      get
      {
        return this._width;
      }
      set
      {
        this._width = value;
      }
    }

    public override string ToString()
    {
      return null;
    }

    public string ToShortString()
    {
      return null;
    }

    private string _name;

    private int _column;

    private string _displayName;

    private bool _isValid;

    private float _width;

    /// <summary>
    /// A column is visible unless told otherwise, including one created through the parameterless
    /// constructor during deserialization.
    /// </summary>
    private bool _visible = true;

    private System.Drawing.Color _color;
  }
}
