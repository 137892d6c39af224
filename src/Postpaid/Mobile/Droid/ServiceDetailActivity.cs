/*
 * Detail screen for one product service, whose data arrive through the static Service property
 * that the caller sets before StartActivity. OnCreate copies that value into myService, then fills
 * four sections: components, usage, surcharges and child services. Each section gets one inflated
 * row per item, and a section with nothing to show is set to Gone. Child rows carry the service Id
 * in their Tag. Tapping one looks it up in myService, stores it in Service and starts another
 * instance of this activity, so detail screens stack for nested services.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using GTA.Core.Mobile.Droid;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;


namespace GTA.Postpaid.Mobile.Droid
{
    [Activity(Label = "Service Detail", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ServiceDetailActivity : Activity
    {

        /// <summary>
        /// Static hand-off that is set before StartActivity and read once in OnCreate. Every new
        /// instance overwrites it.
        /// </summary>
        public static ProductService Service { get; set; }

        ProductService myService;

        TextView textServiceReference;

        LinearLayout layoutComponents;
        LinearLayout layoutComponentList;

        LinearLayout layoutUsage;
        LinearLayout layoutUsageList;

        LinearLayout layoutSurcharges;
        LinearLayout layoutSurchargeList;

        LinearLayout layoutChildServices;
        LinearLayout layoutChildServiceList;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ServiceDetail);

            // Copied at creation so that a child screen resetting Service does not change what
            // this instance looks up on later taps.
            myService = Service;

            textServiceReference = FindViewById<TextView>(Resource.Id.ServiceDetailTextViewServiceReference);

            layoutComponents = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutComponents);
            layoutComponentList = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutComponentList);
            
            layoutUsage = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutUsage);
            layoutUsageList = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutUsageList);
            
            layoutSurcharges = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutSurcharges);
            layoutSurchargeList = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutSurchargeList);

            layoutChildServices = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutChildServices);
            layoutChildServiceList = FindViewById<LinearLayout>(Resource.Id.ServiceDetailLinearLayoutChildServicesList);

            // myService and its Components, BillableElements and Surcharges arrays are read
            // without null checks, so the caller must supply non-null arrays. Only ChildServices
            // is allowed to be null.
            textServiceReference.Text = myService.ServiceReference;


            if (myService.Components.Length == 0)
            {
                layoutComponents.Visibility = ViewStates.Gone;
            }
            else
            {
                foreach (Component c in myService.Components)
                {
                    View v = LayoutInflater.Inflate(Resource.Layout.ServiceDetailComponentRow, null);

                    v.FindViewById<TextView>(Resource.Id.ServiceDetailComponentTextViewComponentName).Text = c.Name;
                    // "C" formats as currency in the current culture; for example, 12.5 prints as
                    // $12.50 under en-US.
                    v.FindViewById<TextView>(Resource.Id.ServiceDetailComponentTextViewComponentCharge).Text = c.Charge.ToString("C");
                    layoutComponentList.AddView(v);
                }
            }

            if (myService.BillableElements.Length == 0)
            {
                layoutUsage.Visibility = ViewStates.Gone;
            }
            else
            {
                foreach (BillableElement b in myService.BillableElements)
                {
                    View v = LayoutInflater.Inflate(Resource.Layout.ServiceDetailUsageRow, null);

                    v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewUsageName).Text = b.Name;
                    // "N0" adds group separators and rounds to whole numbers, so 1234.6 shows as
                    // "1,235".
                    v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewUsageValue).Text = b.MonthToDateUsage.ToString("N0");

                    // A positive overage shows "Over" with that amount. Zero or less shows
                    // "Remain" with MonthToDateRemaining instead.
                    if (b.MonthToDateOverage > 0)
                    {
                        v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewTitle).Text = "Over";
                        v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewValue).Text = b.MonthToDateOverage.ToString("N0");
                    }
                    else
                    {
                        v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewTitle).Text = "Remain";
                        v.FindViewById<TextView>(Resource.Id.ServiceDetailUsageTextViewValue).Text = b.MonthToDateRemaining.ToString("N0");
                    }
                    layoutUsageList.AddView(v);
                }
            }

            if (myService.Surcharges.Length == 0)
            {
                layoutSurcharges.Visibility = ViewStates.Gone;
            }
            else
            {
                foreach (Surcharge s in myService.Surcharges)
                {
                    // Surcharges reuse the component row layout because both are name and charge
                    // pairs.
                    View v = LayoutInflater.Inflate(Resource.Layout.ServiceDetailComponentRow, null);

                    v.FindViewById<TextView>(Resource.Id.ServiceDetailComponentTextViewComponentName).Text = s.Name;
                    v.FindViewById<TextView>(Resource.Id.ServiceDetailComponentTextViewComponentCharge).Text = s.Charge.ToString("C");
                    layoutSurchargeList.AddView(v);
                }
            }

            // A null array and an empty array both hide the child services section.
            if (myService.ChildServices != null)
            {
                if (myService.ChildServices.Length == 0)
                {
                    layoutChildServices.Visibility = ViewStates.Gone;
                }
                else
                {
                    foreach (ProductService ps in myService.ChildServices)
                    {
                        View v = LayoutInflater.Inflate(Resource.Layout.ServiceListRowLayout, null);

                        v.FindViewById<TextView>(Resource.Id.ServiceServiceReference).Text = ps.ServiceReference;
                        // The Id stored here is what ChildServiceRowSelected matches against to
                        // find the tapped child.
                        v.Tag = ps.Id;
                        v.Click += ChildServiceRowSelected;



                        layoutChildServiceList.AddView(v);
                    }
                }
            }
            else
            {
                layoutChildServices.Visibility = ViewStates.Gone;
            }
        }


        protected void ChildServiceRowSelected(object sender, EventArgs args)
        {
            if (sender is View)
            {
                View view = (View)sender;
                

                // FirstOrDefault gives null when no child has that Id, and then the tap does
                // nothing.
                ProductService c = myService.ChildServices.FirstOrDefault(s => s.Id == (int)view.Tag);
                if (c != null)
                {
                    Service = c;
                    // Opens a new instance for the child. Back returns to this screen, which still
                    // holds its own myService.
                    StartActivity(typeof(ServiceDetailActivity));
                }
            }
        }

        /// <summary>
        /// Picks the child by list position instead of by Id, using the same Service hand-off.
        /// </summary>
        protected void ChildServiceSelected(object sender, Android.Widget.AdapterView.ItemClickEventArgs args)
        {
            Service = myService.ChildServices[args.Position];
            StartActivity(typeof(ServiceDetailActivity));
        }
    }
}
