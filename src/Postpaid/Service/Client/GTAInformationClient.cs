/*
 * Fetches FAQs, contact details, store locations and ads from the information service. The
 * constructor sets ServiceURL, and each method issues a GET with a fixed path segment and no
 * parameters, passing its completion event to the inherited InvokeMethod and returning the typed
 * response.
 */
using GTA.Postpaid.Service.Contract;
using GTA.Core.Service.Client;

namespace GTA.Postpaid.Service.Client
{
    /// <summary>
    /// GTA Information Service Client
    /// </summary>
    public class GTAInformationClient : ServiceClient, IGTAInformation
    {
        public GTAInformationClient()
        {
            ServiceURL = "GTAInformation.svc/";
        }

        #region GetFAQs

        /// <summary>
        /// As with the other events here, the current delegate is read at call time and passed to
        /// InvokeMethod, so handlers attached after a call do not see that call.
        /// </summary>
        public event RESTAsyncCallbackEventHandler<GetFAQsResponse> GetFAQsCompleted;

        public GetFAQsResponse GetFAQs()
        {
            // There is no query string: the literal 'FAQ' is the whole relative path, so the
            // request is the same on every call.
            return InvokeMethod<GetFAQsResponse>(ServiceMethod.GET,
                                                                "FAQ",
                                                                GetFAQsCompleted
                                                                );
        }

        #endregion

        #region GetContactUs

        public event RESTAsyncCallbackEventHandler<GetContactUsResponse> GetContactUsCompleted;

        public GetContactUsResponse GetContactUs()
        {
            // Uses the fixed path 'ContactUs' with no arguments, following the same pattern as
            // GetFAQs.
            return InvokeMethod<GetContactUsResponse>(ServiceMethod.GET,
                                                        "ContactUs",
                                                        GetContactUsCompleted
                                                        );
        }

        #endregion
        
        #region GetStoreLocation

        public event RESTAsyncCallbackEventHandler<GetStoreLocationResponse> GetStoreLocationsCompleted;

        public GetStoreLocationResponse GetStoreLocations()
        {
            // Uses the path 'StoreLocation', and a single GetStoreLocationResponse carries the
            // result.
            return InvokeMethod<GetStoreLocationResponse>(ServiceMethod.GET,
                                                            "StoreLocation",
                                                            GetStoreLocationsCompleted
                                                            );
        }

        #endregion 
        
        #region GetAD

        public event RESTAsyncCallbackEventHandler<GetAdsReponse> GetAdsCompleted;

        public GetAdsReponse GetAds()
        {
            // Uses the fixed path 'Ads' and passes GetAdsCompleted as the completion event.
            return InvokeMethod<GetAdsReponse>(ServiceMethod.GET,
                                                "Ads",
                                                GetAdsCompleted
                                                );
        }

        #endregion
    }
}
