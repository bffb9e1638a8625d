/// <summary>
/// Declares an empty internal type with no members or behavior.
/// </summary>
internal class TrackException
{
}
