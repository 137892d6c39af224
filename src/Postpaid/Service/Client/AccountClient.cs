using System;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Service.Client
{
    /* This serves as a proxy for the Account Services
     * its not just a proxy, it also has some extra functions, 
     * that allows calling of the service asynchronously or synchronously, 
     * if "Mode" is set to Async, it will be asynchrnous, default is Sync call
     * 
     * To listen from events, make sure you capture the completed event i.e GetByIdCompleted
     */
    public class AccountClient : ServiceClient, IAccount
    {
        // declare all your events here
        public event RESTAsyncCallbackEventHandler<GetAccountResponse> GetByIdCompleted;
        public event RESTAsyncCallbackEventHandler<UpdateAutoPaySettingsResponse> UpdateAutoPaySettingsCompleted;
        public event RESTAsyncCallbackEventHandler<UpdatePaperlessBillSettingsResponse> UpdatePaperlessBillSettingsCompleted;


        /// <summary>
        /// Appended directly to the base address, so it carries its own trailing slash.
        /// </summary>
        public AccountClient() : base() {
            ServiceURL = "Account.svc/";

        }

        /// <summary>
        /// In Async mode this returns null, and GetByIdCompleted must have a handler to receive the
        /// result.
        /// </summary>
        public GetAccountResponse GetById (int id)
        {
            //InvokeMethod uses the Mode to determine whether its an ASYNC or SYNC call
            return InvokeMethod<GetAccountResponse> (ServiceMethod.GET, string.Format ("?id={0}", id), GetByIdCompleted);
        }

        /// <summary>
        /// Invariant culture keeps the query format the same on every device. Dates come out as
        /// month/day/year with the time, and the spaces and slashes go into the URL unescaped.
        /// Booleans come out as "True" or "False".
        /// </summary>
        public UpdateAutoPaySettingsResponse UpdateAutoPaySettings (int id, bool autoPayEnabled, int autoPayDayOfMonth, DateTime startDate, DateTime endDate, int creditCardId)
        {
            //InvokeMethod uses the Mode to determine whether its an ASYNC or SYNC call
            return InvokeMethod<UpdateAutoPaySettingsResponse> (ServiceMethod.POST, string.Format (CultureInfo.InvariantCulture, "autopay?id={0}&autoPayEnabled={1}&autoPayDayOfMonth={2}&startDate={3}&endDate={4}&creditCardId={5}",
                                                                                                    new object[]{
                id,
                autoPayEnabled,
                autoPayDayOfMonth,
                startDate,
                endDate,
                                                                        creditCardId
                                                                                                    }
                                                               ), UpdateAutoPaySettingsCompleted);
        }

        /// <summary>
        /// This uses the current culture, but integers and booleans format the same way here as the
        /// invariant call above does.
        /// </summary>
        public UpdatePaperlessBillSettingsResponse UpdatePaperlessBillSettings (int id, bool paperlessBillEnabled)
        {
            //InvokeMethod uses the Mode to determine whether its an ASYNC or SYNC call
            return InvokeMethod<UpdatePaperlessBillSettingsResponse> (ServiceMethod.POST, string.Format ("paperlessbill?id={0}&paperlessBillEnabled={1}", 
                                                                                                        id,
                                                                                                        paperlessBillEnabled
                                                                                                        ), UpdatePaperlessBillSettingsCompleted);
        }
    }
}
