/*
 * Object passed to IEducationManager.RequestEducationPopup, identified by its TypeId string.
 */
namespace ValbeZa.Plugins
{
    public interface IEducationDataProvider
    {
        string TypeId { get; }
    }
}
