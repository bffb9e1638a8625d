using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.TelteNor;

namespace ValbeZa.Core.Srv
{
    /// <summary>
    /// The main-service operations under the names the session (AlroniaMainService/Service.cs) calls them,
    /// on the operations of the contract the build holds; the channel is a communication object.
    /// </summary>
    internal static class ValbeZaMainServiceOperations
    {
        extension(ValbeZaMainService service)
        {
            public CommunicationState State => ((ICommunicationObject)service).State;

            public void Abort() => ((ICommunicationObject)service).Abort();

            public void ConnectToDatafeed(DatafeedUsageInfo info) => service.SetUserDataDatafeedUsage(info);

            public void SendActivationMessage(string activationKey, string targetComputerId, string details) =>
                service.SendActivationMessage2ActivationKey(activationKey, targetComputerId, details);

            public void SendUsageStatistics(List<SendUsageStatisticsEntry> entries) =>
                service.SendUsageStatistics(new SendUsageStatisticsRequest { Entries = entries.ToArray() });

            public void UpdateInstalledPackages(string[] packageKeys) => service.UpdateInstalledPackages(packageKeys.ToList());

            public EconobNewsClassificationsDesc GetEconomicSentimentClassificationDescriptors() => service.GetEconobClassifications();

            public void GetMyProductsAsync(AsyncOperationResultHandler<IEnumerable<ILicensedProductDesc>> onLoaded) =>
                Run(() => service.GetMyProducts().OfType<ILicensedProductDesc>(), onLoaded);

            public void CheckNewProductNameAsync(string productName, AsyncOperationResultHandler<bool> onCheck) =>
                Run(() => service.CheckNewProductName(productName), onCheck);

            public void RequestTrialLicenseAsync(AsyncOperationResultHandler<bool> onFinish) =>
                Run(() => service.TrialTopLicense(), onFinish);

            public void GetConfigurationAsync(string name, AsyncOperationResultHandler<string> onLoaded) =>
                Run(() => service.GetConfigurationByName(name), onLoaded);
        }

        /// <summary>
        /// Runs the call in the background and hands its result, or its failure, to the handler.
        /// </summary>
        private static void Run<T>(Func<T> call, AsyncOperationResultHandler<T> handler)
        {
            Task.Run(() =>
            {
                AsyncOperationResult<T> result;
                try
                {
                    result = new AsyncOperationResult<T>(call());
                }
                catch (Exception e)
                {
                    result = new AsyncOperationResult<T>(e);
                }
                handler(result);
            });
        }
    }
}
