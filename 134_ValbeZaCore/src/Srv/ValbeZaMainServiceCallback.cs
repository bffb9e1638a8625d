namespace ValbeZa.Core.Srv
{
    using System;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface ValbeZaMainServiceCallback
    {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/ValbeZaMainService/OnMessage")]
        void OnMessage(ValbeZa.Core.Srv.Event msg);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/OnMessage")]
        System.IAsyncResult BeginOnMessage(ValbeZa.Core.Srv.Event msg, System.AsyncCallback callback, object asyncState);
        
        void EndOnMessage(System.IAsyncResult result);
    }
}
