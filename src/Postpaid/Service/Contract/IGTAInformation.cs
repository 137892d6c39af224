/*
 * REST contract for general content: FAQs, contact details, store locations and ads. Each is
 * fetched by GET on its own fixed path and returned as JSON.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface IGTAInformation
    {
        /// <summary>
        /// Takes no parameters. Each operation here is selected only by its fixed path segment.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"FAQ")]
        GetFAQsResponse GetFAQs();

        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"ContactUs")]
        GetContactUsResponse GetContactUs();

        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"StoreLocation")]
        GetStoreLocationResponse GetStoreLocations();

        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"Ads")]
        GetAdsReponse GetAds();
    }
}
