/*
 * REST contract that looks up a session by user id. The id is passed as a string query parameter,
 * and the answer comes back as a JSON response.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface ISession
    {
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?userId={userId}")]
        GetSessionResponse GetByUserId(string userId);
    }
}
