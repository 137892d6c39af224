using System;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Mobile
{
	/// <summary>
	/// Credit card changed arguments.
	/// </summary>
	public class CreditCardChangedArgs  : EventArgs
	{
		/// <summary>
		/// Says which kind of change happened to CreditCard.
		/// </summary>
		public TypeOfChange TypeOfChange { get; set; }
		public CreditCard CreditCard { get; set; }
	}
}
