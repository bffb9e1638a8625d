using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper;
namespace ValbeZa.InstrumentManager
{
 /// <summary>
 /// Groups instruments into one list-like instrument. As written, every member returns a fixed or
 /// default value and no instruments are stored, so callers get empty results rather than
 /// exceptions.
 /// </summary>
 public	class	Basket
  : global::ValbeZa.Plugins.Instrument, global::ValbeZa.Plugins.IBasket, global::ValbeZa.Plugins.IInstrument, global::ValbeZa.Plugins.IInstrumentsList, global::System.Collections.IEnumerable
 {

 #region Required

 public Basket (){}




 #endregion

 #region Instrument Properties

 /// <summary>
 /// Custom Point Value for PnL calculation purposes
 /// </summary>
 public override double PointValue
 {
  get {
   // Zero makes any PnL computed from this value equal to zero for the basket itself.
   return 0;
  }
 }
 /// <summary>
 /// Custom Point Value for PnL calculation purposes
 /// </summary>
 public override double PointValueDynamic
 {
  get {
   return 0;
  }
 }
 /// <summary>
 /// A Default Order Size, e.g. for context menus
 /// </summary>
 public override int DefaultOrderSize
 {
  get {
   // 0, so a context menu using this default offers a zero-size order.
   return default(int);
  }
 }
 /// <summary>
 /// Tick Size of the Instrument
 /// </summary>
 public override double TickSize
 {
  get {
   return 0;
  }
 }
 /// <summary>
 /// Native Tick size of the Instrument.
 /// </summary>
 public override double NativeTickSize
 {
  get {
   return 0;
  }
 }
 /// <summary>
 /// If <c>True</c> tick size of the instrument will not change.
 /// </summary>
 public override bool IsTickSizeFixed
 {
  get {
   // Fixed at the returned 0, so any division by TickSize or rounding to a tick gives infinity,
   // NaN or division errors for this type.
   return true;
  }
 }
 /// <summary>
 /// Is tick size calculated by terminal
 /// </summary>
 public override bool IsTickSizeAutoCalculated
 {
  get {
   return false;
  }
 }
 /// <summary>
 /// Exchange on which Instrument is traded
 /// </summary>
 public override global::ValbeZa.Plugins.Exchanges Exchange
 {
  get {
   return default(global::ValbeZa.Plugins.Exchanges);
  }
 }
 /// <summary>
 /// A instance of an option-specific information.
 /// Should be <c>null</c> if <see cref="HasOptionInfo" /> is <c>false</c>
 /// </summary>
 public override global::ValbeZa.Plugins.Instruments.IOptionParameter OptionInfo
 {
  get {
   // Null matches HasOptionInfo returning false, as the summary requires.
   return null;
  }
 }
 /// <summary>
 /// Id of the instrument which is used as underlying for derivative instruments.
 /// It should be -1 if this instrument is returned by <see cref="HasOptionInfo" />.
 /// This affects unique keys in serialization.
 /// </summary>
 public override int MasterInstrumentId
 {
  // Returns 0, not the -1 the summary asks for when HasOptionInfo applies. HasOptionInfo is always
  // false here, so that case never comes up.
  get {
   return default(int);
  }
 }
 /// <summary>
 /// If <c>True</c> Underlying is not from terminal.
 /// </summary>
 public override bool IsDerived
 {
  get {
   return false;
  }
 }
 /// <summary>
 /// This instrument is created from another instrument.
 /// </summary>
 public override bool HasOptionInfo
 {
  get {
   return false;
  }
 }
 /// <summary>
 /// The instrument is used during application runtime and should not be saved to the database.
 /// </summary>
 public override bool IsRuntimeOnly
 {
  get {
   // True keeps baskets out of database saves. This fits MasterInstrumentId and
   // IsMappingExplicitlySet, which only matter to serialization.
   return true;
  }
 }
 #endregion

 #region Properties

 /// <summary>The name of the category this basket belongs to inside the Basket Manager</summary>
 /// <value>The name of the category.</value>
 public string CategoryName {
  get;  set;
 }
 /// <summary>If <c>True</c> basket will be created BEFORE terminal is opened (on login / start)</summary>
 /// <value><c>true</c> if this instance is static; otherwise, <c>false</c>.</value>
 public bool IsStatic {
  get { return true; }
  // The setter discards the value, so IsStatic always reads true whatever is assigned.
  set {}
 }

 /// <summary>
 /// If <c>True</c> Instrument is not directly created by terminal and cannot be edited manually by the trader (only through developer).
 /// </summary>
 public bool IsExternal {
  get { return true; }
  // The assigned value is ignored; IsExternal always reports true.
  set {}
 }

 /// <summary>
 /// If <c>True</c> isntrument was recenlty used by the trader, which results in a display under `recent instruments` group.
 /// </summary>
 public bool IsFavorite {
  get { return true; }
  // Assignments have no effect; every basket reports as favourite.
  set {}
 }
 #endregion

 #region IBasket members

 /// <summary>Adds the instrument to the basket</summary>
 /// <param name="instrument">The instrument.</param>
 public void Add (global::ValbeZa.Plugins.IInstrument instrument){}
 /// <summary>Removes the instrument from the basket</summary>
 /// <param name="instrument">The instrument.</param>
 public void Remove (global::ValbeZa.Plugins.IInstrument instrument){}
 /// <summary>Adds multiple instruments to the basket</summary>
 /// <param name="instruments">The instruments.</param>
 public void AddRange (global::System.Collections.Generic.IEnumerable<global::ValbeZa.Plugins.IInstrument> instruments){}
 #endregion



 /// <summary>The original instrument name. If this is overridden, Name is always the complete unmodified original one. This is important for a Screener instrument who's display name is being modified</summary>
 /// <value>The name.</value>
 public override string Name {
  // Null, not an empty string. Code that formats or compares names must handle null for baskets.
  get { return default(string); }
 }
 /// <summary>
 /// The instrument id.
 /// </summary>
 int global::ValbeZa.Plugins.IInstrument.Id {
  // Explicit implementation, so the Id seen depends on which interface the caller holds. Both this
  // and IInstrumentsList.Id return 0.
  get {
   return default(int);
  }
 }
 /// <summary>
 /// Id of item.
 /// </summary>
 int global::ValbeZa.Plugins.IInstrumentsList.Id {
  // Returns 0, the same as IInstrument.Id.
  get {
   return default(int);
  }
 }
 /// <summary>
 /// Equals the specified obj.
 /// </summary>
 /// <param name="obj">The obj.</param>
 /// <returns>Returns true if equal.</returns>
 public override bool Equals (object obj)
 {
  // True only when obj is this same instance.
  return ReferenceEquals(this, obj);
 }
 /// <summary>
 /// Gets the hash code.
 /// </summary>
 /// <returns>The hash code.</returns>
 public override int GetHashCode ()
 {
  // Every basket hashes to 0. This keeps the Equals/GetHashCode contract, since no two baskets
  // compare equal.
  return default(int);
 }
 /// <summary>
 /// Returns a System.String that represents the current System.Object.
 /// </summary>
 /// <returns>A System.String that represents the current System.Object.</returns>
 public override string ToString ()
 {
  // Null, the same as Name.
  return default(string);
 }
 /// <summary>
 /// Returns true if <paramref name="providerId" /> has explicitly specified data mapping for this instrument.
 /// </summary>
 /// <param name="providerId">The data provider id.</param>
 /// <returns>Returns true if data provider settings is customized.</returns>
 /// <remarks>
 /// Usage of this method is not recommended and should be avoided. It exist for backward compatibility
 /// and is used during serialization only.
 /// </remarks>
 public override bool IsMappingExplicitlySet (global::System.Guid providerId)
 {
  return default(bool);
 }
 #region Custom Members

 /// <summary>Adds the Instrument to the basket</summary>
 public void Add (global::ValbeZa.Plugins.Instrument instrument){}
 /// <summary>Clears all instruments from the basket</summary>
 public void Clear (){}

 /// <summary>
 /// Contains basket.
 /// </summary>
 /// <param name="instrument">The instrument.</param>
 /// <returns>True if contained.</returns>
 public bool Contains (global::ValbeZa.Plugins.Instrument instrument)
 {
  return default(bool);
 }
 /// <summary>
 /// Copies to array.
 /// </summary>
 /// <param name="array">The array.</param>
 /// <param name="arrayIndex">Index of the array.</param>
 public void CopyTo (global::ValbeZa.Plugins.Instrument[] array, int arrayIndex)
 {
 }
 /// <summary>
 /// Removes the instrument from the basket.
 /// </summary>
 /// <param name="instrument">The instrument.</param>
 /// <returns>True if instrument was removed.</returns>
 public bool Remove (global::ValbeZa.Plugins.Instrument instrument)
 {
  return default(bool);
 }
 /// <summary>
 /// Number of items in the collection.
 /// </summary>
 public int Count {
  get {
   // Always 0, consistent with the empty enumerators and with Contains returning false.
   return default(int);
  }
 }
 /// <summary>
 /// Returns true if item is not editable.
 /// </summary>
 public bool IsReadOnly {
  get {
   // False, yet Add, Insert and the setters still store nothing.
   return default(bool);
  }
 }
 /// <summary>
 /// Indexes the of.
 /// </summary>
 /// <param name="item">The item.</param>
 /// <returns>Returns index.</returns>
 public int IndexOf (global::ValbeZa.Plugins.Instrument item)
 {
  // Returns -1, since Count is 0 and no item is present.
  return -1;
 }
 /// <summary>
 /// Inserts the instrument at index.
 /// </summary>
 /// <param name="index">The index.</param>
 /// <param name="instrument">The instrument.</param>
 public void Insert (int index, global::ValbeZa.Plugins.Instrument instrument)
 {
 }
 /// <summary>
 /// Removes at.
 /// </summary>
 /// <param name="index">The index.</param>
 public void RemoveAt (int index)
 {
 }
 /// <value>The instrument.</value>
 public global::ValbeZa.Plugins.Instrument this[int index] {
  // The getter returns null for any index, with no range check; the setter ignores the value.
  get { return default(global::ValbeZa.Plugins.Instrument); }
  set {}
 }
 /// <summary>Gets the enumerator</summary>
 /// <returns>IEnumerator of Instruments.</returns>
 public global::System.Collections.Generic.IEnumerator<global::ValbeZa.Plugins.Instrument> GetEnumerator ()
 {
  // An empty enumerator, so foreach over a basket yields nothing.
  return new global::System.Collections.Generic.List<global::ValbeZa.Plugins.Instrument>().GetEnumerator();
 }
 /// <summary>
 /// Non-generic path for IEnumerable; like the generic one, it returns an empty enumerator.
 /// </summary>
 global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator ()
 {
  return GetEnumerator();
 }

 /// <summary>Gets the original name.</summary>
 /// <returns>The name without a potential screener instrument prefix.</returns>
 public string GetOriginalName ()
 {
  // Null, like Name.
  return default(string);
 }
 #endregion
 }
}


namespace ValbeZa.InstrumentManager
{
	 /// <summary>
	 /// Licence gate for options trading; it reports unavailable.
	 /// </summary>
	 internal sealed class OptionsTradingFeature
  : global::ValbeZa.Plugins.Features.FeatureBase
 {
  /// <summary>
  /// General name of feature for logging purposes.
  /// </summary>
  public override string Name {
   get { return default(string); }
  }
  /// <summary>
  /// Returns true if feature is available.
  /// </summary>
  public override bool IsAvailable {
   get { return default(bool); }
  }
 }
}


namespace ValbeZa.InstrumentManager
{
	 /// <summary>
	 /// Licence gate for advanced options trading. It does not depend on OptionsTradingFeature and
	 /// reports unavailable on its own.
	 /// </summary>
	 internal sealed class AdvancedOptionsTradingFeature
  : global::ValbeZa.Plugins.Features.FeatureBase
 {
  /// <summary>
  /// General name of feature for logging purposes.
  /// </summary>
  public override string Name {
   get { return default(string); }
  }
  /// <summary>
  /// Returns true if feature is available.
  /// </summary>
  public override bool IsAvailable {
   get { return default(bool); }
  }
 }
}
