/// <summary>
/// Base of the community service's JSON models, the requests sent and the replies read.
/// </summary>
internal abstract class ModelBase
{
}
