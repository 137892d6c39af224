/*
 * Feeds a list view with the app's saved credit cards plus one trailing row for adding a new card.
 * Every member reads the shared PostpaidApp.CreditCards list at call time, so positions below its
 * count map to cards and the position equal to it is the add row.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile.Droid
{
	 public class CreditCardsViewAdapter : BaseAdapter<string>
	 {
		private Activity context;

		public CreditCardsViewAdapter(Activity context)
		{
			this.context = context;
		}

		public override string this[int position] 
		{ 
			get
			{ 
				if (position >= PostpaidApp.CreditCards.Count)
				{
					return "New Credit Card...";
				}
				else
				{
					return PostpaidApp.CreditCards[position].Caption; 
				}
			}
		}
		
		
		public override int Count 
		{ 
			get
			{ 
				// One extra row beyond the cards: with 2 cards Count is 3, positions 0 and 1 show
				// captions and position 2 shows the add-card text.
				return PostpaidApp.CreditCards.Count + 1;
			}
		}

		public override long GetItemId(int position)
		{
			return position;
		}
		
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var view = context.LayoutInflater.Inflate(Resource.Layout.AccountPayScreenListRow, null);
			
			if (position >= PostpaidApp.CreditCards.Count)
			{
				view.FindViewById<TextView>(Resource.Id.creditCardDescription).Text = "Add New Credit Card";
			}
			else
			{
                CreditCard cc = PostpaidApp.CreditCards[position];
                view.FindViewById<TextView>(Resource.Id.creditCardDescription).Text = cc.Caption;
			}
			
			return view;
		}
	}
}
