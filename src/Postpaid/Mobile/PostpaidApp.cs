/*
 * Wraps four asynchronous service clients in one static entry point that a mobile app uses to log
 * in, load its account and credit cards, change autopay settings and make payments. Each public
 * action stores its inputs in static fields and then starts a request. The matching completion
 * handler, wired once in the static constructor, applies those stored inputs to the cached Account
 * or CreditCards only when the result has no exception, raises AccountChanged or
 * CreditCardChanged, and then forwards the result to the public completion event whether or not it
 * failed. Login must complete first, because it sets the security token and the account id that
 * LoadAccount reads. LoadAccount must complete before any method that reads Account.AccountId.
 * Each operation keeps its pending inputs in a single shared field, so a second call of the same
 * kind made before the first completes overwrites what the first handler will apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security;
using Newtonsoft.Json;

using GTA.Core;
using GTA.Core.Service.Client;

using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile
{
    /// <summary>
    /// All members are static and the only instance constructor is protected, so this acts as
    /// process-wide shared state; subclasses can reach the protected fields, helpers and handlers.
    /// </summary>
    public class PostpaidApp
    {
        /****************************************************************
         * STATIC CONSTRUCTOR
         * *************************************************************/
        static PostpaidApp()
        {
            // The list object is created once here; inside this class it is afterwards only
            // cleared, appended to or filtered, never replaced, so a reference a caller holds
            // keeps seeing the current cards.
            CreditCards = new List<CreditCard>();

            //Initialize client object
            sessionClient.Mode = ServiceMode.Async;
            // The client fields are set by their initializers before this static constructor body
            // runs, so they are non-null here; attaching the handlers once means each request only
            // has to be started, and its result always comes back through the handler.
            sessionClient.GetByUserIdCompleted += LoginCompletedHandler;

            accountClient.Mode = ServiceMode.Async;
            accountClient.GetByIdCompleted += LoadAccountCompletedHandler;
            accountClient.UpdateAutoPaySettingsCompleted += UpdateAutoPaySettingsCompletedHandler;

            creditCardClient.Mode = ServiceMode.Async;
            creditCardClient.GetByAccountIdCompleted += LoadCreditCardsCompletedHandler;
            creditCardClient.CreateCompleted += CreateCreditCardCompletedHandler;
            creditCardClient.UpdateCompleted += UpdateCreditCardCompletedHandler;
            creditCardClient.DeleteCompleted += DeleteCreditCardCompletedHandler;

            transactionClient.Mode = ServiceMode.Async;
            transactionClient.CreatePaymentCompleted += CreatePaymentCompletedHandler;
        }

        /// <summary>
        /// Protected so no caller creates instances, while a subclass can still derive from the
        /// class.
        /// </summary>
        protected PostpaidApp() { }

        /****************************************************************
         * AUTO-PROPERTIES
         * *************************************************************/

        //Info about user's GTA postpaid account
        public static List<CreditCard> CreditCards { get; protected set; }
        /// <summary>
        /// Stays null until LoadAccount completes without error; UpdateAutoPaySettings,
        /// CreatePayment and every credit card method read Account.AccountId and throw
        /// NullReferenceException before that.
        /// </summary>
        public static Account Account { get; protected set; }

        /****************************************************************
         * PROPERTIES
         * *************************************************************/
        public static bool HasSavedCredentials { get { return GetHasSavedCredentials(); } }

        /****************************************************************
         * CLIENT OBJECTS
         * *************************************************************/
        static int accountId;
        /// <summary>
        /// The four clients are shared by every caller; each is switched to async mode in the
        /// static constructor, so their calls return at once and results arrive through events.
        /// </summary>
        static SessionClient sessionClient = new SessionClient();
        static AccountClient accountClient = new AccountClient();
        static CreditCardClient creditCardClient = new CreditCardClient();
        static TransactionClient transactionClient = new TransactionClient();

        /****************************************************************
         * LOGIN REGION
         * 
         * This region contains public and private methods that authenticate
         * a user's GTA postpaid account.
         * 
         * Public methods include:
         *  1) GetHasSavedCredentials() - determines if there are saved
         *     credentials
         *  2) Login() - creates a web service session under which all subsequent 
         *     requests are processed
         *  3) DeleteCredentials() - deletes saved credentials
         * 
         * *************************************************************/
        static RESTAsyncCallbackEventHandler<GetSessionResponse> loginCompleted;
        /// <summary>
        /// These two fields carry the Login arguments across the async gap to
        /// LoginCompletedHandler, which reads them when the session response arrives.
        /// </summary>
        protected static string userId;
        protected static bool saveCredentials;

        protected static bool GetHasSavedCredentials()
        {
            // Only checks that the file exists, not that it can be read or decrypted; a damaged
            // file still reports true, and Login() then fails inside LoadCredentials.
            return File.Exists(GetCredentialsFilename());
        }

        /// <summary>
        /// The explicit add and remove keep the backing delegate private, so only
        /// LoginCompletedHandler can invoke it.
        /// </summary>
        public static event RESTAsyncCallbackEventHandler<GetSessionResponse> LoginCompleted
        {
            add { loginCompleted += value; }
            remove { loginCompleted -= value; }
        }

        public static void Login()
        {
            // With no credentials file this throws at once and no request is sent, so callers
            // should check HasSavedCredentials or call Login(userId) instead.
            if (HasSavedCredentials)
            {
                Credentials credentials = LoadCredentials();
                // Passes false so that credentials already on disk are not written again after the
                // login succeeds.
                Login(credentials.UserId, false);
            }
            else
                throw new Exception("Must have saved credentials to use Login().");
        }

        public static void Login(string userId, bool saveCredentials = false)
        {
            PostpaidApp.userId = userId;
            PostpaidApp.saveCredentials = saveCredentials;
            // Returns at once; the session, token and account id exist only after
            // LoginCompletedHandler has run.
            sessionClient.GetByUserId(userId);
        }

        protected static void LoginCompletedHandler(object sender, RESTAsyncCallbackArgs<GetSessionResponse> e)
        {
            //Retrieve security token and account id from response
            if (e.Exception == null)
            {
                // The token is set on ServiceClient rather than on sessionClient, so the account,
                // credit card and transaction clients send it on their later requests.
                ServiceClient.GlobalSecurityToken = e.Response.SecurityToken;
                accountId = e.Response.AccountID;

                // Saving only happens after a successful response, so Login(id, true) with a
                // rejected id writes no file.
                if (saveCredentials)
                    SaveCredentials(userId);
            }

            //Delegate has subscribers
            if (loginCompleted != null)
                loginCompleted(sender, e);
        }

        /* 
         * Credentials are stored in a JSON file that is serialized and 
         * encrypted. The file is deserialized and decrypted when user
         * credentials are loaded.
         */
        protected static string GetCredentialsFilename()
        {
            //For Android use
            string folder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // The save, load, delete and existence check all build this same path in the Personal
            // folder, so they always refer to one file.
            return Path.Combine(folder, "credentials.json");
        }

        protected static void SaveCredentials(string userId)
        {
            Credentials credentials = new Credentials();
            credentials.UserId = userId;
            string json = JsonConvert.SerializeObject(credentials);
            // Only UserId is serialized, so the file holds the user id alone; WriteAllText
            // replaces any earlier file rather than appending to it.
            string encrypted = RijndaelEncryption.EncryptString(json);

            //For Android use
            File.WriteAllText(GetCredentialsFilename(), encrypted);
        }

        protected static Credentials LoadCredentials()
        {
            try
            {
                //For Android use
                if (File.Exists(GetCredentialsFilename()))
                {
                    // Undoes SaveCredentials in reverse order: read the text, decrypt it with
                    // RijndaelEncryption.DecryptString, then deserialize the JSON back into a
                    // Credentials object.
                    string encrypted = File.ReadAllText(GetCredentialsFilename());
                    string json = RijndaelEncryption.DecryptString(encrypted);
                    return JsonConvert.DeserializeObject<Credentials>(json);
                }
                else
                {
                    throw new Exception("No saved credentials found.");
                }
            }
            catch (Exception)
            {
                // Any failure inside the try, whether a missing file, a read error, a decrypt
                // error or bad JSON, is rethrown with this one message, and the original exception
                // is not attached.
                throw new Exception("No saved credentials found.");
            }
        }

        /*
         * Delete saved credentials.
         */
        public static void DeleteCredentials()
        {
            //For Android use
            File.Delete(GetCredentialsFilename());
        }

        /****************************************************************
         * ACCOUNT INFO REGION
         * 
         * This region contains methods to get account details and release
         * notification.
         * 
         * *************************************************************/
        static RESTAsyncCallbackEventHandler<GetAccountResponse> loadAccountCompleted;
        /// <summary>
        /// Raised after a successful account load, autopay update or payment, so a listener can
        /// refresh its display from Account without subscribing to three separate completion
        /// events.
        /// </summary>
        static AccountChangedEventHandler accountChanged;
        
        public static event RESTAsyncCallbackEventHandler<GetAccountResponse> LoadAccountCompleted
        {
            add { loadAccountCompleted += value; }
            remove { loadAccountCompleted -= value; }
        }

        public static void LoadAccount()
        {
            // Sends the account id taken from the login response; before a successful login the
            // field still holds its default of 0, and that 0 is what gets sent.
            accountClient.GetById(accountId);
        }

        protected static void LoadAccountCompletedHandler(object sender, RESTAsyncCallbackArgs<GetAccountResponse> e)
        {
            if (e.Exception == null)
            {
                // Replaces the whole Account object, so a caller still holding the old instance
                // will not see later local edits from the autopay or payment handlers.
                Account = e.Response.Account;
                if (accountChanged != null) accountChanged(sender, new EventArgs());
            }

            //Delegate has subscribers
            if (loadAccountCompleted != null) loadAccountCompleted(sender, e);
        }

        public static event AccountChangedEventHandler AccountChanged
        {
            add { accountChanged += value; }
            remove { accountChanged -= value; }
        }

        /****************************************************************
        * AUTOPAY SETTINGS REGION
        * 
        * This region contains methods to set AutoPay.
        * 
        * *************************************************************/
        static RESTAsyncCallbackEventHandler<UpdateAutoPaySettingsResponse> updateAutoPaySettingsCompleted;
        /// <summary>
        /// These four fields keep the requested autopay values until the response arrives, because
        /// the handler copies them into Account rather than reading them from the response.
        /// </summary>
        static bool autoPayEnabled;
        static int autoPayDayOfMonth;
        static DateTime autoPayStartDate;
        static DateTime autoPayEndDate;

        public static event RESTAsyncCallbackEventHandler<UpdateAutoPaySettingsResponse> UpdateAutoPaySettingsCompleted
        {
            add { updateAutoPaySettingsCompleted += value; }
            remove { updateAutoPaySettingsCompleted -= value; }
        }

        public static void UpdateAutoPaySettings(bool autoPayEnabled, int autoPayDayOfMonth, DateTime autoPayStartDate, DateTime autoPayEndDate, int creditCardID)
        {
            PostpaidApp.autoPayEnabled = autoPayEnabled;
            PostpaidApp.autoPayDayOfMonth = autoPayDayOfMonth;
            PostpaidApp.autoPayStartDate = autoPayStartDate;
            PostpaidApp.autoPayEndDate = autoPayEndDate;
            // Sends the id from the cached Account, not the accountId field, so LoadAccount must
            // have completed first.
            accountClient.UpdateAutoPaySettings(Account.AccountId, autoPayEnabled, autoPayDayOfMonth, autoPayStartDate, autoPayEndDate, creditCardID);
        }

        protected static void UpdateAutoPaySettingsCompletedHandler(object sender, RESTAsyncCallbackArgs<UpdateAutoPaySettingsResponse> e)
        {
            if (e.Exception == null)
            {
                // Account is changed only after the service accepts the update; on failure the
                // local settings stay as they were. The credit card id is sent but not stored
                // locally.
                Account.AutoPayEnabled = autoPayEnabled;
                Account.AutoPayDayOfMonth = autoPayDayOfMonth;
                Account.AutoPayStartDate = autoPayStartDate;
                Account.AutoPayEndDate = autoPayEndDate;
                if (accountChanged != null) accountChanged(sender, new EventArgs());
            }

            // Forwarded even when e.Exception is set, so subscribers must check it themselves.
            if (updateAutoPaySettingsCompleted != null) updateAutoPaySettingsCompleted(sender, e);
        }

        /****************************************************************
         * MAKE PAYMENT REGION
         * 
         * This region contains methods to make and notify members of a payment 
         * made .
         * 
         * *************************************************************/
        static RESTAsyncCallbackEventHandler<CreatePaymentResponse> createPaymentCompleted;
        /// <summary>
        /// Holds the requested amount until CreatePaymentCompletedHandler applies it to the cached
        /// Account.
        /// </summary>
        static double paymentAmount;
        public static event RESTAsyncCallbackEventHandler<CreatePaymentResponse> CreatePaymentCompleted
        {
            add { createPaymentCompleted += value; }
            remove { createPaymentCompleted -= value; }
        }

        public static void CreatePayment(double paymentAmount, int creditCardId)
        {
            PostpaidApp.paymentAmount = paymentAmount;
            // The amount goes out unchanged; no check on sign or size is made here.
            transactionClient.CreatePayment(Account.AccountId, paymentAmount, creditCardId);
        }

        protected static void CreatePaymentCompletedHandler(object sender, RESTAsyncCallbackArgs<CreatePaymentResponse> e)
        {
            if (e.Exception == null)
            {
                // Uses local device time, not a time taken from the service response.
                Account.LastPaymentDate = DateTime.Now;
                Account.LastPaymentAmount = paymentAmount;
                // The balance has no floor: paying 120 on a balance of 100 leaves -20.
                Account.Balance = Account.Balance - paymentAmount;
                // Only the local copy is updated, without reloading from the service. The balance
                // and the minimum due drop by the amount paid, the minimum due not below 0, so paying
                // 40 on a balance of 100 with 25 due leaves a balance of 60 and 0 due.
                Account.MinAmountDue = Math.Max(0.0, Account.MinAmountDue.GetValueOrDefault() - paymentAmount);

                if (accountChanged != null) accountChanged(sender, new EventArgs());
            }

            // Called after AccountChanged, so listeners to both see the updated Account before the
            // completion event fires.
            if (createPaymentCompleted != null) createPaymentCompleted(sender, e);
        }

        /****************************************************************
         * CREDIT CARD REGION
         * 
         * This region contains methods to get user's credit cards and notify 
         * of changes.
         * 
         * *************************************************************/
        public static event CreditCardChangedEventHandler CreditCardChanged;

        /// <summary>
        /// Each create, update and delete request keeps its card in a single field until its
        /// handler runs, which is why only one request of each kind should be pending at a time.
        /// </summary>
        static RESTAsyncCallbackEventHandler<GetCreditCardsResponse> getCreditCardsCompleted;
        static RESTAsyncCallbackEventHandler<CreateCreditCardResponse> createCreditCardCompleted;
        protected static CreditCard createdCreditCard;
        static RESTAsyncCallbackEventHandler<UpdateCreditCardResponse> updateCreditCardCompleted;
        protected static CreditCard updatedCreditCard;
        static RESTAsyncCallbackEventHandler<DeleteCreditCardResponse> deleteCreditCardCompleted;

        public static event RESTAsyncCallbackEventHandler<GetCreditCardsResponse> LoadCreditCardsCompleted
        {
            add { getCreditCardsCompleted += value; }
            remove { getCreditCardsCompleted -= value; }
        }

        public static event RESTAsyncCallbackEventHandler<CreateCreditCardResponse> CreateCreditCardCompleted
        {
            add { createCreditCardCompleted += value; }
            remove { createCreditCardCompleted -= value; }
        }

        public static event RESTAsyncCallbackEventHandler<UpdateCreditCardResponse> UpdateCreditCardCompleted
        {
            add { updateCreditCardCompleted += value; }
            remove { updateCreditCardCompleted -= value; }
        }

        public static event RESTAsyncCallbackEventHandler<DeleteCreditCardResponse> DeleteCreditCardCompleted
        {
            add { deleteCreditCardCompleted += value; }
            remove { deleteCreditCardCompleted -= value; }
        }

        public static void LoadCreditCards()
        {
            // Requires Account to be loaded; the response replaces the cached list in its handler.
            creditCardClient.GetByAccountId(Account.AccountId);
        }

        protected static void LoadCreditCardsCompletedHandler(object sender, RESTAsyncCallbackArgs<GetCreditCardsResponse> e)
        {
            if (e.Exception == null)
            {
                // Clears and refills the same list object, so on failure the previous cards stay
                // unchanged.
                CreditCards.Clear();
                CreditCards.AddRange(e.Response.CreditCards);
            }

            if (getCreditCardsCompleted != null) getCreditCardsCompleted(sender, e);
        }

        public static void CreateCreditCard(CreditCard creditCard)
        {
            // The caller's own object is stored, and after success it is filled in and added to
            // CreditCards, so the caller and the list share that one instance.
            createdCreditCard = creditCard;
            creditCardClient.Create(Account.AccountId, creditCard.FirstName, creditCard.LastName, creditCard.Company, creditCard.Address, creditCard.City, creditCard.State,
                                creditCard.Zip, creditCard.Country, creditCard.Description, creditCard.CardType, creditCard.CardNumber,
                                creditCard.ExpiresYYYY, creditCard.ExpiresMM, creditCard.CVV);
        }

        protected static void CreateCreditCardCompletedHandler(object sender, RESTAsyncCallbackArgs<CreateCreditCardResponse> e)
        {
            if (e.Exception == null)
            {
                // The caller's card gets the Id and ProfileId from the response; UpdateCreditCard
                // and DeleteCreditCard later send these two values.
                createdCreditCard.Id = (int)e.Response.CreditCardId;
                createdCreditCard.ProfileId = e.Response.ProfileID;
                CreditCards.Add(createdCreditCard);
                if (CreditCardChanged != null)
                {
                    var args = new CreditCardChangedArgs();
                    args.TypeOfChange = TypeOfChange.Add;
                    args.CreditCard = createdCreditCard;
                    CreditCardChanged(sender, args);
                }
            }
            // Fires after CreditCardChanged, and also on failure, in which case nothing was added.
            if (createCreditCardCompleted != null) createCreditCardCompleted(sender, e);
        }

        public static void UpdateCreditCard(CreditCard creditCard)
        {
            updatedCreditCard = creditCard;
            // Id and ProfileId identify the stored card, so the card passed in must come from the
            // list or from a finished create.
            creditCardClient.Update(creditCard.Id, creditCard.ProfileId, creditCard.FirstName, creditCard.LastName, creditCard.Company,
                                    creditCard.Address, creditCard.City, creditCard.State, creditCard.Zip, creditCard.Country, 
                                    creditCard.Description, creditCard.CardType, creditCard.CardNumber, creditCard.ExpiresYYYY, 
                                    creditCard.ExpiresMM, creditCard.CVV);
        }

        protected static void UpdateCreditCardCompletedHandler(object sender, RESTAsyncCallbackArgs<UpdateCreditCardResponse> e)
        {
            if (e.Exception == null)
            {
                // Removes every entry with the same Id and then appends, so the updated card moves
                // to the end of the list; if no entry matched, the card is simply added.
                CreditCards.RemoveAll(x => x.Id == updatedCreditCard.Id);
                CreditCards.Add(updatedCreditCard);
                if (CreditCardChanged != null)
                {
                    var args = new CreditCardChangedArgs();
                    args.TypeOfChange = TypeOfChange.Update;
                    args.CreditCard = updatedCreditCard;
                    CreditCardChanged(sender, args);
                }
            }

            if (updateCreditCardCompleted != null) updateCreditCardCompleted(sender, e);
        }

        public static void DeleteCreditCard(CreditCard creditCard)
        {
            // Stored so the handler knows which card to remove once the service confirms the
            // delete.
            deletedCreditCard = creditCard;
            creditCardClient.Delete(deletedCreditCard.Id, deletedCreditCard.ProfileId);
        }

        /// <summary>
        /// Unlike the create and update fields this one is public, so callers can read which card
        /// the last delete request named.
        /// </summary>
        public static CreditCard deletedCreditCard;

        protected static void DeleteCreditCardCompletedHandler(object sender, RESTAsyncCallbackArgs<DeleteCreditCardResponse> e)
        {
            if (e.Exception == null)
            {
                // Cards are matched by Id, so a copy with the same Id is removed too, even if it
                // is a different object.
                CreditCards.RemoveAll(x => x.Id == deletedCreditCard.Id);
                if (CreditCardChanged != null)
                {
                    var args = new CreditCardChangedArgs();
                    args.TypeOfChange = TypeOfChange.Delete;
                    args.CreditCard = deletedCreditCard;
                    CreditCardChanged(sender, args);
                }
            }

            // Forwarded even after a failed delete, in which case the list is left unchanged.
            if (deleteCreditCardCompleted != null) deleteCreditCardCompleted(sender, e);
        }
    }
}
