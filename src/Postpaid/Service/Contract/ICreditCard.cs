/*
 * REST contract for an account's stored credit cards: fetch one card by id or all cards by
 * account, then create, update or delete a card. Reads use GET with ids in the query string.
 * Writes use POST, PUT and DELETE, and every operation returns a JSON response object.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface ICreditCard
    {
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?id={id}")]
        GetCreditCardResponse GetById(int id);

        /// <summary>
        /// Returns all cards of one account, under the fixed "all" path.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"all?accountId={accountId}")]
        GetCreditCardsResponse GetByAccountId(int accountId);

        /// <summary>
        /// Creation is keyed by accountId, and every field is bound from the UriTemplate query
        /// string. The card type is sent as a CardType value, and the expiry is split into a
        /// four-digit year and a month number.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = @"?accountId={accountId}&firstName={firstName}&lastName={lastName}&company={company}&address={address}&city={city}&stateCode={stateCode}&postalCode={postalCode}&country={country}&description={description}&cardType={cardType}&cardNumber={cardNumber}&expiresYYYY={expiresYYYY}&expiresMM={expiresMM}&cvv={cvv}")]
        CreateCreditCardResponse Create(int accountId, string firstName, string lastName, string company, string address, string city, string stateCode, string postalCode, string country, string description, CardType cardType, string cardNumber, int expiresYYYY, int expiresMM, string cvv);

        /// <summary>
        /// Update takes the card id and a long profileId instead of the accountId that Create uses.
        /// Otherwise it carries the same fields as Create.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "PUT", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest, UriTemplate = @"?id={id}&profileId={profileId}&firstName={firstName}&lastName={lastName}&company={company}&address={address}&city={city}&stateCode={stateCode}&postalCode={postalCode}&country={country}&description={description}&cardType={cardType}&cardNumber={cardNumber}&expiresYYYY={expiresYYYY}&expiresMM={expiresMM}&cvv={cvv}")]
        UpdateCreditCardResponse Update(int id, long profileId, string firstName, string lastName, string company, string address, string city, string stateCode, string postalCode, string country, string description, CardType cardType, string cardNumber, int expiresYYYY, int expiresMM, string cvv);

        /// <summary>
        /// Delete needs both the card id and the profileId, and its response is returned unwrapped.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "DELETE", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?id={id}&profileId={profileId}")]
        DeleteCreditCardResponse Delete(int id, long profileId);
    }
}
