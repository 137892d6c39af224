/*
 * Client for the session service. The constructor sets its relative endpoint, and GetByUserId
 * passes the user id as the userid query value to the inherited InvokeMethod with GET and the
 * GetByUserIdCompleted event.
 */
using System;
using GTA.Core.Service.Contract;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Service.Client
{
    public class SessionClient : ServiceClient, GTA.Postpaid.Service.Contract.ISession 
    {
        public SessionClient()
        {
            this.ServiceURL = "Session.svc/";
        }

        public event RESTAsyncCallbackEventHandler<GetSessionResponse> GetByUserIdCompleted;
        public GetSessionResponse GetByUserId(string userId)
        {
            return InvokeMethod<GetSessionResponse>(ServiceMethod.GET, String.Format("?userid={0}", userId), GetByUserIdCompleted);
        }
    }
}
