/*
 * Fetches an account's transactions and records payments through the transaction service. Each
 * method builds its query string and passes it, with an HTTP verb and a completion event, to the
 * inherited InvokeMethod. The constructor sets ServiceURL.
 */
using System.Globalization;
using GTA.Postpaid.Service.Contract;
using GTA.Core.Service.Client;

namespace GTA.Postpaid.Service.Client
{
    /// <summary>
    /// Transaction Service Client
    /// </summary>
    public class TransactionClient : ServiceClient, ITransaction
    {
        public TransactionClient()
        {
            ServiceURL = "Transaction.svc/";
        }

        #region GetByAccountId

        public event RESTAsyncCallbackEventHandler<GetTransactionResponse> GetByAccountIdCompleted;

        /// <summary>
        /// The parameter named id is sent as accountId. For example, GetByAccountId(3) sends GET
        /// '?accountId=3'.
        /// </summary>
        public GetTransactionResponse GetByAccountId(int id)
        {
            return InvokeMethod<GetTransactionResponse>(ServiceMethod.GET,
                                                            string.Format("?accountId={0}", id),
                                                            GetByAccountIdCompleted
                                                            );
        }

        #endregion

        public event RESTAsyncCallbackEventHandler<CreatePaymentResponse> CreatePaymentCompleted;

        /// <summary>
        /// Sends the payment with PUT under the 'payment' segment, identifying the card by its id
        /// rather than by card details.
        /// </summary>
        public CreatePaymentResponse CreatePayment(int accountId, double amount, int creditCardId)
        {
            // InvariantCulture keeps the decimal point fixed, so an amount of 12.5 is sent as
            // 'amount=12.5' even where the current culture would write '12,5'.
            return InvokeMethod<CreatePaymentResponse>(ServiceMethod.PUT,
                                                            string.Format(CultureInfo.InvariantCulture, "payment?accountId={0}&amount={1}&creditCardId={2}",
                                                                            accountId,
                                                                            amount,
                                                                            creditCardId),
													        CreatePaymentCompleted
													        );
        }
    }
}
