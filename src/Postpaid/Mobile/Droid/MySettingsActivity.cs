using Android.App;
using Android.OS;
using Android.Preferences;

namespace GTA.Postpaid.Mobile.Droid
{
    // The user picks the service environment here; it is kept in the default shared preferences
    [Activity(Label = "Settings")]
    public class MySettingsActivity : PreferenceActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AddPreferencesFromResource(Resource.Xml.preferences);
        }
    }
}
