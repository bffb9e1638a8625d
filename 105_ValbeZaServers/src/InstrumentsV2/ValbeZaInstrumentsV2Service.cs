#pragma warning disable 1591

namespace ValbeZa.Servers.InstrumentsV2 {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="InstrumentsV2.ValbeZaInstrumentsV2Service")]
    public interface ValbeZaInstrumentsV2Service {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsV2Service/GetInstruments", ReplyAction="http://tempuri.org/ValbeZaInstrumentsV2Service/GetInstrumentsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsV2Service/GetInstrumentsServiceErrorInfoFaul" +
            "t", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.InstrumentsV2.InstrumentsV2SearchResult GetInstruments(string appToken, ValbeZa.Servers.InstrumentsV2.InstrumentsV2SearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsV2Service/GetInstruments", ReplyAction="http://tempuri.org/ValbeZaInstrumentsV2Service/GetInstrumentsRespo" +
            "nse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.InstrumentsV2.InstrumentsV2SearchResult> GetInstrumentsAsync(string appToken, ValbeZa.Servers.InstrumentsV2.InstrumentsV2SearchParams parameters);
    }
}

#pragma warning restore 1591
