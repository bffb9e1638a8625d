/*
 * Implements IApiManagerGuiHandler for the ApiManager it is given. Both editor-showing methods
 * have empty bodies, so calling them does nothing.
 */
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    internal class GUIHandler : IApiManagerGuiHandler
    {
        private readonly ApiManager _apiManager;

        public GUIHandler(ApiManager manager)
        {
            _apiManager = manager;
        }

        public void ShowConditionEditor(string scanFilePath)
        {
            
        }

        public void ShowNewConditionEditor()
        {
            
        }
    }
}
