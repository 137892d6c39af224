/*
 * Drives the Android app through AppTest's scripted steps (Do with commands such as tap, choose,
 * back and wait) and checks the text dump of the top screen returned by Do and On. Texts pulls the
 * quoted text of views with a given id out of that dump, and Icons inspects a live ListView's rows
 * inside AndroidHost.Run, which these tests use whenever they touch views or activities. The tests
 * follow services from locations down to a child service's detail, check how usage figures are
 * shown, and walk the store and FAQ screens. Finally they build the simple list adapters directly
 * and read their row views.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Host;
using Android.Widget;
using GTA.Postpaid.Mobile.Droid;
using GTA.Postpaid.Service.Contract;
using Xunit;

namespace GTA.Tests
{
    public class ServicesAndInformationTests : AppTest
    {
        // The texts of the screen's views with this id, in order.
        static string[] Texts(string screen, string id)
        {
            // A dump line such as #abc "Some text" matches id "abc" and yields Some text:
            // everything after the first quote, with trailing quotes trimmed. The space-and-quote
            // after the id stops one id from matching a longer id that starts the same way.
            return screen.Split('\n').Where(l => l.Contains("#" + id + " \"")).Select(l => l.Substring(l.IndexOf('"') + 1).TrimEnd('"')).ToArray();
        }

        // The drawable of each row's icon in the list with this id (null for a row without one).
        string[] Icons(int listId)
        {
            // Each row is built fresh by GetView with no view to reuse. Its first ImageView's
            // resource id is mapped back to a drawable name, and rows with no image, such as
            // location headers, give null.
            var icons = new List<string>();
            AndroidHost.Run(() =>
            {
                var list = Phone.Top.FindViewById<ListView>(listId);
                for (int i = 0; i < list.Adapter.Count; i++)
                    icons.Add(list.Adapter.GetView(i, null, list).Descendants().OfType<ImageView>().Select(v => AndroidHost.ResourceName("Drawable", v.ImageResource)).FirstOrDefault());
            });
            return icons.ToArray();
        }

        [Fact]
        public void ServicesListLocationsWithProductsDownToAChildServiceDetail()
        {
            SignIn("mlopez");
            Do("tap Services");
            // Locations appear as header rows (0 and 4) followed by their products, and the icons
            // show that headers carry none.
            Shows(On("Products"), "row 0: 12 Marine Dr Hagatna, GU 96910", "row 1: Fiber 100", "row 2: Home Phone", "row 3: TV Basic", "row 4: 40 Beach Rd Tumon, GU 96913", "row 5: Mobile Share");
            Assert.Equal(new[] { null, "icon_internet_selector", "icon_landline_phone_selector", "icon_video_selector", null, "icon_wireless_selector" }, Icons(Resource.Id.ProductOfferingListViewMainListView));
            // Choosing header row 4 leaves the product list on top instead of opening a product.
            Do("choose ProductOfferingListViewMainListView 4");
            Assert.IsType<ProductOfferingViewActivity>(Phone.Top);

            Do("choose ProductOfferingListViewMainListView Mobile Share");
            Shows(On("Services"), "#textLocation \"40 Beach Rd\"", "#imageProductType image: icon_wireless_selector", "#textProductDescription \"Mobile Share\"", "row 0: 671-555-0111 | Mobile 671-555-0111");

            // The detail screen lists component names with their charges, usage names and child
            // service references, each section under its own heading.
            Do("choose listServices 0");
            var screen = On("Service Detail");
            Assert.Equal(new[] { "671-555-0111" }, Texts(screen, "ServiceDetailTextViewServiceReference"));
            Assert.Equal(new[] { "Talk & Text", "Universal Service Fee" }, Texts(screen, "ServiceDetailComponentTextViewComponentName"));
            Assert.Equal(new[] { "$30.00", "$1.50" }, Texts(screen, "ServiceDetailComponentTextViewComponentCharge"));
            Assert.Equal(new[] { "Data (GB)", "Minutes" }, Texts(screen, "ServiceDetailUsageTextViewUsageName"));
            Assert.Equal(new[] { "671-555-0112" }, Texts(screen, "ServiceServiceReference"));
            Shows(screen, "\"Components\"", "\"Usage\"", "\"Surcharges\"", "\"Child Services\"");

            // Tapping the child reference opens that child's detail. It has no children, so the
            // Child Services heading is absent.
            screen = Do("tap 671-555-0112", "wait 1");
            Assert.Equal(new[] { "671-555-0112" }, Texts(screen, "ServiceDetailTextViewServiceReference"));
            Assert.Equal(new[] { "Shared Data", "911 Fee" }, Texts(screen, "ServiceDetailComponentTextViewComponentName"));
            Assert.Equal(new[] { "Texts" }, Texts(screen, "ServiceDetailUsageTextViewUsageName"));
            Assert.DoesNotContain("Child Services", screen);
        }

        [Fact]
        public void UsageShowsOverWithTheOverageElseRemainWithWhatRemainsAndEmptySectionsAreHidden()
        {
            // Do() with no steps only launches the app; ServiceDetailActivity reads its service
            // from the static field set next, so it must be assigned before the activity starts.
            Do();
            ServiceDetailActivity.Service = new ProductService { ServiceReference = "X-1", Components = new Component[0], Surcharges = new Surcharge[0], BillableElements = new[] {
                new BillableElement { Name = "Data", MonthToDateUsage = 1200, MonthToDateRemaining = 0, MonthToDateOverage = 200 },
                new BillableElement { Name = "Minutes", MonthToDateUsage = 300, MonthToDateRemaining = 700, MonthToDateOverage = 0 } } };
            AndroidHost.Run(() => Phone.Top.StartActivity(typeof(ServiceDetailActivity)));
            var screen = On("Service Detail");
            // A usage of 1200 is shown with a group separator. An element with overage 200 shows
            // "Over 200", and one with overage 0 shows "Remain 700". Empty components and
            // surcharges, and the null child list, hide their sections.
            Assert.Equal(new[] { "1,200", "300" }, Texts(screen, "ServiceDetailUsageTextViewUsageValue"));
            Assert.Equal(new[] { "Over", "Remain" }, Texts(screen, "ServiceDetailUsageTextViewTitle"));
            Assert.Equal(new[] { "200", "700" }, Texts(screen, "ServiceDetailUsageTextViewValue"));
            foreach (var section in new[] { "Components", "Surcharges", "Child Services" }) Assert.DoesNotContain(section, screen);
        }

        [Fact]
        public void FindAStoreShowsOneRowAStore()
        {
            SignIn("jlopez");
            Do("tap Find a Store");
            Shows(On("Store Locations"), "row 0: GTA Hagatna | 100 Chalan Santo Papa Hagatna | Mon-Sat 9am-6pm", "row 1: GTA Tamuning | 624 N Marine Corps Dr Tamuning | Mon-Sun 10am-8pm");
        }

        [Fact]
        public void FaqGoesFromProductsThroughSubProductsToQuestionsAndAnswers()
        {
            SignIn("ktanaka");
            Do("tap FAQ");
            Shows(On("FAQ"), "row 0: Internet", "row 1: Land Line", "row 2: Video", "row 3: Wireless");
            // Each FAQ product row carries its own product icon.
            Assert.Equal(new[] { "internet", "landline", "tv", "wireless" }, Icons(Resource.Id.listFAQsActivity));

            // Internet has sub-products, so a sub-product list comes first. Land Line goes
            // straight to its questions, listed under a header row.
            Shows(Do("choose listFAQsActivity Internet"), "#ListView_IdFAQSubProduct", "row 0: Fiber", "row 1: DSL");
            Shows(Do("choose ListView_IdFAQSubProduct DSL"), "row 0: Speed", "row 1: Why is my connection slow?");

            // Two backs return from the DSL question list to the FAQ product list.
            Do("back", "back");
            var screen = Do("choose listFAQsActivity Land Line");
            Shows(screen, "#ListView_IdFAQquestion", "row 0: Calling", "row 1: How do I set up voicemail?", "row 2: Can I keep my number?");
            Do("choose ListView_IdFAQquestion Calling");
            // Choosing the "Calling" header leaves the question list on top; choosing a question
            // shows its text and answer.
            Assert.IsType<FAQQuestionViewActivity>(Phone.Top);
            Shows(Do("choose ListView_IdFAQquestion Can I keep my number?"), "#TextView_ListItemTitle_Question \"Can I keep my number?\"", "#TextView_ListItemTitle_Answer \"Yes, numbers can be ported.\"");
        }

        [Fact]
        public void TheUsageScreenShowsItsLayout()
        {
            SignIn("atanaka");
            // The usage screen is started directly after sign-in, and only its title is checked.
            AndroidHost.Run(() => Phone.Top.StartActivity(typeof(UsageViewActivity)));
            Shows(On("Usage"), "TextView \"Usage\"");
        }

        [Fact]
        public void ThePlainAdaptersFillTheirRowLayouts()
        {
            Do();
            string[] texts = null;
            AndroidHost.Run(() =>
            {
                var a = Phone.Top;
                // Each adapter gets the top activity, a null parent and a position; position 1
                // picks the second entry of each input array.
                var single = new SingleListAdapter(a, new[] { "One", "Two" }).GetView(1, null, null);
                var dbl = new DoubleListAdapter(a, new[] { "Left", "Left 2" }, new[] { "Right", "Right 2" }).GetView(1, null, null);
                var usage = new ServiceUsageListAdapter(a, new[] { new BillableElement { Name = "Data", MonthToDateUsage = 12 } }).GetView(0, null, null);
                var charge = new ServiceSurchargeListAdapter(a, new[] { new Surcharge { Name = "911 Fee", Charge = 0.75 } }).GetView(0, null, null);
                texts = new[] { single.FindViewById<TextView>(Resource.Id.textItem), dbl.FindViewById<TextView>(Resource.Id.TransactionViewRowTextViewTopLeft),
                    dbl.FindViewById<TextView>(Resource.Id.TransactionViewRowTextViewBottomRight), usage.FindViewById<TextView>(Resource.Id.usageItem),
                    usage.FindViewById<TextView>(Resource.Id.usageDescription), charge.FindViewById<TextView>(Resource.Id.usageItem),
                    charge.FindViewById<TextView>(Resource.Id.usageDescription) }.Select(t => t.Text).ToArray();
            });
            // The surcharge adapter reuses the usage row's view ids and shows 0.75 as plain
            // "0.75", without the currency format used on the detail screen.
            Assert.Equal(new[] { "Two", "Left 2", "Right 2", "Data", "12", "911 Fee", "0.75" }, texts);
        }
    }
}
