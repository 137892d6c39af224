/*
 * REST contract for account operations. It reads an account by id as JSON, and updates the
 * account's auto-pay and paperless-bill settings through POST.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface IAccount
    {
        /// <summary>
        /// The bare style returns the response object as the JSON root, with no wrapper.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?id={id}")]
        GetAccountResponse GetById(int id);

        /// <summary>
        /// All six arguments are bound from the query string named in the UriTemplate, including
        /// startDate and endDate. No parameter is left for a wrapped body.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = @"autopay?id={id}&autoPayEnabled={autoPayEnabled}&autoPayDayOfMonth={autoPayDayOfMonth}&startDate={startDate}&endDate={endDate}&creditCardId={creditCardId}")]
        UpdateAutoPaySettingsResponse UpdateAutoPaySettings(int id, bool autoPayEnabled, int autoPayDayOfMonth, DateTime startDate, DateTime endDate, int creditCardId);

        [OperationContract()]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = @"paperlessbill?id={id}&paperlessBillEnabled={paperlessBillEnabled}")]
        UpdatePaperlessBillSettingsResponse UpdatePaperlessBillSettings(int id, bool paperlessBillEnabled);
    }
}
