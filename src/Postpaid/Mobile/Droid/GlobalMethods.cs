using System.Linq;

using Android.App;
using Android.Widget;

using GTA.Core.Mobile.Droid;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
    public class GlobalMethods
    {
        // Called on the UI thread when a service call failed: hides the progress dialog and shows the error
        public static void GlobalExceptionHandler<T>(Activity activity, ProgressDialog progress, RESTAsyncCallbackArgs<T> args) where T : GTAServiceResponse
        {
            progress.Cancel();
            AlertUtil.ShowExceptionAlert(activity, args.Exception);
        }

        // Fills the radio group with one button per credit card, then one for a new card whose id is no card's
        public static void LoadCreditCards(Activity activity, RadioGroup radioGroup, CreditCard creditCard = null)
        {
            radioGroup.RemoveAllViews();

            foreach (CreditCard card in PostpaidApp.CreditCards)
            {
                RadioButton button = new RadioButton(activity);
                button.Id = card.Id;
                button.Text = card.Caption;
                radioGroup.AddView(button);
            }

            RadioButton newCard = new RadioButton(activity);
            newCard.Id = PostpaidApp.CreditCards.Select(c => c.Id).DefaultIfEmpty(0).Max() + 1;
            newCard.Text = "Add New Credit Card";
            radioGroup.AddView(newCard);

            if (creditCard != null && PostpaidApp.CreditCards.Exists(c => c.Id == creditCard.Id))
            {
                radioGroup.Check(creditCard.Id);
            }
        }
    }
}
