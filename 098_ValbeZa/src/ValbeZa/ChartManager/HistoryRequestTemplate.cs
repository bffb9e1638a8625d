/*
 * A template item holding five history-request settings: kind, bar count, days back, and a from/to
 * date range. XmlSerializer writes each as an XML attribute with its property's name. Clone copies
 * these settings plus the base's provider key, name, description and creator into a new instance.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager;

public class HistoryRequestTemplate : TemplateItem
{
	private int barsCount;

	private DateTime fromDate;

	private DateTime toDate;

	private int daysBack;

	private HistoryRequestKind kind;

	[XmlAttribute("BarsCount")]
	public int BarsCount
	{
		get
		{
			return barsCount;
		}
		set
		{
			barsCount = value;
		}
	}

	/// <summary>
	/// XmlSerializer writes DateTime attributes such as FromDate and ToDate as xs:dateTime text.
	/// </summary>
	[XmlAttribute("FromDate")]
	public DateTime FromDate
	{
		get
		{
			return fromDate;
		}
		set
		{
			fromDate = value;
		}
	}

	[XmlAttribute("ToDate")]
	public DateTime ToDate
	{
		get
		{
			return toDate;
		}
		set
		{
			toDate = value;
		}
	}

	[XmlAttribute("DaysBack")]
	public int DaysBack
	{
		get
		{
			return daysBack;
		}
		set
		{
			daysBack = value;
		}
	}

	[XmlAttribute("Kind")]
	public HistoryRequestKind Kind
	{
		get
		{
			return kind;
		}
		set
		{
			kind = value;
		}
	}

	/// <summary>
	/// Copies property by property. A property later added to this class or its base stays at its
	/// default in the copy unless it is also listed here.
	/// </summary>
	public override object Clone()
	{
		return new HistoryRequestTemplate
		{
			Kind = Kind,
			BarsCount = BarsCount,
			DaysBack = DaysBack,
			FromDate = FromDate,
			ToDate = ToDate,
			TemplateProviderKey = TemplateProviderKey,
			Name = Name,
			Description = Description,
			Creator = Creator
		};
	}
}
