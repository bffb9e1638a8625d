/*
 * Downloads a currency-rate document over HTTP and turns it into a per-USD factor table, either by
 * blocking or through a callback. Subclasses supply the request address in GenerateUrl and the
 * parsing in ParseResponse, and this base holds one WebClient at a time in _apiClient. Each load
 * first cancels any client still held, so starting a new request abandons the previous
 * asynchronous one. The asynchronous path reports through OnCompleted, which wraps the factors,
 * the error or the cancellation into a CurrenciesFactorsLoaderCalbackState for the caller.
 */
using System;
using System.Net;

using ValbeZa.Plugins.MoneyHandler.CurrenciesFactorProviders;

namespace ValbeZa.Plugins.MoneyHandler.CurrenciesFactorLoaders
{
    public abstract partial class CurrenciesFactorsLoaderBase : ICurrenciesFactorsLoader, IDisposable
    {
        /// <summary>
        /// Each load sets this to a new client; CancelAsync, ReleaseApiClient and a successful
        /// synchronous load set it back to null.
        /// </summary>
        private WebClient _apiClient;

        protected abstract CurrenciesFactorsPer1UnitInUsd ParseResponse(string response);
        protected abstract Uri GenerateUrl();

        public CurrenciesFactorsPer1UnitInUsd LoadCurrenciesFactors()
        {
            if(_apiClient != null)
                _apiClient.CancelAsync();

            _apiClient = new WebClient();
            var responseString = string.Empty;

            try
            {
                // Any failure returns null, whether from the network or from ParseResponse, and so
                // does an empty body, so the caller cannot tell these cases apart.
                responseString = _apiClient.DownloadString(GenerateUrl());

                if (string.IsNullOrEmpty(responseString))
                    return null;

                var factors = ParseResponse(responseString);

                _apiClient.Dispose();
                _apiClient = null;

                return factors;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void LoadCurrenciesFactorsAsync(CurrenciesFactorsLoaderCallback callback)
        {
            if (_apiClient != null)
                _apiClient.CancelAsync();

            _apiClient = new WebClient();
            _apiClient.DownloadStringCompleted += OnCompleted;
            // The callback is passed as the user state so that OnCompleted can get it back from
            // the event arguments.
            _apiClient.DownloadStringAsync(GenerateUrl(), callback);
        }

        public void CancelAsync()
        {
            if (_apiClient != null)
                _apiClient.CancelAsync();

            _apiClient = null;
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
                ReleaseApiClient();
        }

        private void OnCompleted(object sender, DownloadStringCompletedEventArgs args)
        {
            // If the user state holds no callback, there is nobody to report to and the result is
            // dropped.
            var callback = args.UserState as CurrenciesFactorsLoaderCallback;

            if (callback == null)
                return;

            // The checks run in the order cancelled, error, empty, parsed, and each one returns,
            // so the callback is called exactly once.
            if (args.Cancelled)
            {
                callback(new CurrenciesFactorsLoaderCalbackState(null, null, true));
                return;
            }

            if (args.Error != null)
            {
                callback(new CurrenciesFactorsLoaderCalbackState(null, args.Error, false));
                return;
            }

            if (string.IsNullOrEmpty(args.Result))
            {
                callback(new CurrenciesFactorsLoaderCalbackState(null, null, false));
                return;
            }

            CurrenciesFactorsPer1UnitInUsd factors;

            try
            {
                factors = ParseResponse(args.Result);
            }
            catch (Exception exc)
            {
                callback(new CurrenciesFactorsLoaderCalbackState(null, exc, false));
                return;
            }

            callback(new CurrenciesFactorsLoaderCalbackState(factors, null, false));
        }

        private void ReleaseApiClient()
        {
            if (_apiClient == null)
                return;

            _apiClient.CancelAsync();
            _apiClient.Dispose();
            _apiClient = null;
        }
    }
}
