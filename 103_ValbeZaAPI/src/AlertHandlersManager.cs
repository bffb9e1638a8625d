/*
 * Holds a read-only ICore reference and declares a handler with the (sender, AlertEventArgs) event
 * signature; the constructor, Dispose and handler bodies are empty.
 */
namespace ValbeZa.API
{
    using ValbeZa.Plugins;
    using System;
    
    internal class AlertHandlersManager : IDisposable
    {
        private readonly ICore core;
        
        public AlertHandlersManager(ICore core)
        {
        }
        
        public void Dispose()
        {
        }
        
        private void AlertFired(object sender, AlertEventArgs e)
        {
        }
    }
}
