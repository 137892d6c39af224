/*
 * REST contract that lists an account's transactions and records a payment against an account with
 * a chosen credit card.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface ITransaction
    {
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?accountId={accountId}")]
        GetTransactionResponse GetByAccountId(int accountId);

        /// <summary>
        /// A payment uses PUT, and the amount is passed as a double in the query string, for
        /// example amount=25.5.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "PUT", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = @"payment?accountId={accountId}&amount={amount}&creditCardId={creditCardId}")]
        CreatePaymentResponse CreatePayment(int accountId, double amount, int creditCardId);
    }
}
