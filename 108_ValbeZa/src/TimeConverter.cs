/// <summary>
/// Declares an internal class with no members, so it has no behavior.
/// </summary>
internal class TimeConverter
{
}
