/*
 * Wraps the credit card web service. Each public method turns its arguments into a query string,
 * pairs it with an HTTP verb and a matching completion event, and hands all three to the inherited
 * InvokeMethod, returning the typed response from that call. The constructor sets ServiceURL, and
 * no method here keeps any other state. Reads use GET with '?id=' or 'all?accountId=', creation
 * uses POST, changes use PUT and removal uses DELETE, with every card field sent in the query
 * rather than a body. Free-text values are null-guarded and percent-escaped, while numeric values
 * are formatted directly.
 */
using System;
using GTA.Postpaid.Service.Contract;
using GTA.Core.Service.Client;

namespace GTA.Postpaid.Service.Client
{
    /// <summary>
    /// Credit Card Service Client
    /// </summary>
    public class CreditCardClient : ServiceClient, ICreditCard
    {
        public CreditCardClient()
        {
            // ServiceURL ends with '/', and every relative path built below begins with '?' or a
            // segment such as 'all?'.
            ServiceURL = "CreditCard.svc/";
        }

        #region GetById

        /// <summary>
        /// InvokeMethod receives this event on each GetById call. Reading an event field inside its
        /// own class yields its current delegate, so handlers must be attached before the call for
        /// that call to see them; if none are attached, a null delegate is passed.
        /// </summary>
        public event RESTAsyncCallbackEventHandler<GetCreditCardResponse> GetByIdCompleted;

        /// <summary>
        /// Builds the query from the id alone. For example, GetById(42) sends GET with the path
        /// '?id=42'.
        /// </summary>
        public GetCreditCardResponse GetById(int id)
        {
            return InvokeMethod<GetCreditCardResponse>(ServiceMethod.GET,
                                                        string.Format("?id={0}",
                                                                        id),
                                                        GetByIdCompleted
                                                        );
        }

        #endregion

        #region GetByAccountId

        public event RESTAsyncCallbackEventHandler<GetCreditCardsResponse> GetByAccountIdCompleted;

        /// <summary>
        /// The 'all' segment before the query separates this path from GetById's. GetByAccountId(7)
        /// sends GET 'all?accountId=7' and yields the plural GetCreditCardsResponse rather than the
        /// single-card response.
        /// </summary>
        public GetCreditCardsResponse GetByAccountId(int accountId)
        {
            return InvokeMethod<GetCreditCardsResponse>(ServiceMethod.GET,
                                                        string.Format("all?accountId={0}",
                                                                        accountId),
                                                        GetByAccountIdCompleted
                                                        );
        }

        #endregion

        #region CreateCreditCard

        public event RESTAsyncCallbackEventHandler<CreateCreditCardResponse> CreateCompleted;

        /// <summary>
        /// Sends the new card for an account with POST. Unlike Update, it takes no card id or
        /// profileId.
        /// </summary>
        public CreateCreditCardResponse Create(int accountId,
                                                string firstName,
                                                string lastName,
                                                string company,
                                                string address,
                                                string city,
                                                string stateCode,
                                                string postalCode,
                                                string country,
                                                string description,
                                                CardType cardType,
                                                string cardNumber,
                                                int expiresYYYY,
                                                int expiresMM,
                                                string cvv)
        {
            // string.Format binds placeholders {0} to {14} by position, so they must match the
            // argument order below. Each string goes through '?? ""' first because
            // Uri.EscapeDataString throws on null. A null company is therefore sent as 'company=',
            // and a value such as 'A&B' becomes 'A%26B' so its '&' cannot split the query.
            // accountId, cardType, expiresYYYY and expiresMM are formatted without escaping.
            return InvokeMethod<CreateCreditCardResponse>(ServiceMethod.POST,
													        string.Format("?accountId={0}&firstName={1}&lastName={2}&company={3}&address={4}&city={5}&stateCode={6}&postalCode={7}&country={8}&description={9}&cardType={10}&cardNumber={11}&expiresYYYY={12}&expiresMM={13}&cvv={14}",
														                    accountId,
                                                                            Uri.EscapeDataString(firstName ?? ""),
                                                                            Uri.EscapeDataString(lastName ?? ""),
                                                                            Uri.EscapeDataString(company ?? ""),
                                                                            Uri.EscapeDataString(address ?? ""),
                                                                            Uri.EscapeDataString(city ?? ""),
                                                                            Uri.EscapeDataString(stateCode ?? ""),
                                                                            Uri.EscapeDataString(postalCode ?? ""),
                                                                            Uri.EscapeDataString(country ?? ""),
                                                                            Uri.EscapeDataString(description ?? ""),
                                                                            cardType,
                                                                            Uri.EscapeDataString(cardNumber ?? ""),
                                                                            expiresYYYY,
                                                                            expiresMM,
                                                                            Uri.EscapeDataString(cvv ?? "")),
													        CreateCompleted
													        );
        }

        #endregion

        #region UpdateCreditCard

        /// <summary>
        /// Handed to InvokeMethod on each Update call, with the same timing rule as
        /// GetByIdCompleted.
        /// </summary>
        public event RESTAsyncCallbackEventHandler<UpdateCreditCardResponse> UpdateCompleted;

        /// <summary>
        /// Takes the same fields as Create plus the card id and a long profileId, and sends them
        /// with PUT. Every field is sent on each call, so a caller changing one value must still
        /// pass the rest. A null string is sent as an empty value rather than left out.
        /// </summary>
        public UpdateCreditCardResponse Update(int id,
                                                long profileId,
                                                string firstName,
                                                string lastName,
                                                string company,
                                                string address,
                                                string city,
                                                string stateCode,
                                                string postalCode,
                                                string country,
                                                string description,
                                                CardType cardType,
                                                string cardNumber,
                                                int expiresYYYY,
                                                int expiresMM,
                                                string cvv)
        {
            // The indices are one higher than in Create because profileId takes {1}. Adding or
            // reordering a field means renumbering the format string and the argument list
            // together.
            return InvokeMethod<UpdateCreditCardResponse>(ServiceMethod.PUT,
													        string.Format("?id={0}&profileId={1}&firstName={2}&lastName={3}&company={4}&address={5}&city={6}&stateCode={7}&postalCode={8}&country={9}&description={10}&cardType={11}&cardNumber={12}&expiresYYYY={13}&expiresMM={14}&cvv={15}",
                                                                            id,
                                                                            profileId,
						                                                    Uri.EscapeDataString(firstName ?? ""),
															                Uri.EscapeDataString(lastName ?? ""),
															                Uri.EscapeDataString(company ?? ""),
															                Uri.EscapeDataString(address ?? ""),
															                Uri.EscapeDataString(city ?? ""),
															                Uri.EscapeDataString(stateCode ?? ""),
														                    Uri.EscapeDataString(postalCode ?? ""),
														                    Uri.EscapeDataString(country ?? ""),
														                    Uri.EscapeDataString(description ?? ""),
														                    cardType, 
                                                                            Uri.EscapeDataString(cardNumber ?? ""),
                                                                            expiresYYYY,
                                                                            expiresMM,
                                                                            Uri.EscapeDataString(cvv ?? "")),
													        UpdateCompleted
													        );
        }

        #endregion

        #region Delete

        public event RESTAsyncCallbackEventHandler<DeleteCreditCardResponse> DeleteCompleted;

        /// <summary>
        /// Needs the same id and profileId pair that Update sends. For example, Delete(5, 900)
        /// issues DELETE '?id=5&amp;profileId=900'.
        /// </summary>
        public DeleteCreditCardResponse Delete(int id, long profileId)
        {
            return InvokeMethod<DeleteCreditCardResponse>(ServiceMethod.DELETE,
                                                            string.Format("?id={0}&profileId={1}", id, profileId),
                                                            DeleteCompleted
                                                            );
        }

        #endregion

    }
}
