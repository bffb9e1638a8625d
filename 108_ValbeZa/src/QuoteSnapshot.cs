/// <summary>
/// Pairs a Level1Quote with a nullable timestamp, both public mutable fields.
/// </summary>
internal sealed class QuoteSnapshot
{
  public ValbeZa.Plugins.Level1Quote Quote;
  public long? Timestamp;
}
