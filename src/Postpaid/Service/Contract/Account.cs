/*
 * Data contracts for account-related service responses: the account with its billing, autopay and
 * paperless-bill settings and its subscribers, plus the response wrappers for reading an account,
 * updating its settings and opening a session. Each response type extends GTAServiceResponse, so
 * it also carries what that base holds, such as the events AlertUtil reads.
 */
using System;
using System.Runtime.Serialization;
using GTA.Core.Service.Client;
using GTA.Core.Service.Contract;
using GTA.Postpaid.Service.Client;

namespace GTA.Postpaid.Service.Contract
{
	[DataContract]
	public class Account
	{
		[DataMember]
		public int AccountId { get; set; }
		
		[DataMember]
		public string AccountCode { get; set; }

		[DataMember]
		public string FirstName { get; set; }
		
		[DataMember]
		public string LastName { get; set; }

		/// <summary>
		/// Nullable so a value the server leaves out stays null instead of turning into zero; the
		/// other nullable members work the same way.
		/// </summary>
		[DataMember]
		public double? Balance { get; set; }

		[DataMember]
		public double? MinAmountDue { get; set; }

		[DataMember]
		public DateTime? DueDate { get; set; }

		[DataMember]
		public double? LastPaymentAmount { get; set; }

		[DataMember]
		public DateTime? LastPaymentDate { get; set; }

		[DataMember]
		public bool? AutoPayEnabled { get; set; }

		[DataMember]
		public int? AutoPayDayOfMonth { get; set; }

		[DataMember]
		public DateTime? AutoPayStartDate { get; set; }

		[DataMember]
		public DateTime? AutoPayEndDate { get; set; }

		[DataMember]
		public int? AutoPayCreditCardId{ get; set; }

		[DataMember]
		public bool? PaperlessBillEnabled{ get; set; }

		[DataMember]
		public DateTime? PaperlessBillEnabledOn{ get; set; }

		[DataMember]
		public Subscriber PointOfContact { get; set; }

		/// <summary>
		/// Not nullable, so an absent value reads as 0 and cannot be told apart from a real 0.
		/// </summary>
		[DataMember]
		public int BillCycle { get; set; }

		[DataMember]
		public Subscriber[] Consorts { get; set; }

	}

	[DataContract]
	public class Subscriber
	{
		[DataMember]
		public int SubscriberId { get; set;}

		[DataMember]
		public string FirstName { get; set; }
		
		[DataMember]
		public string LastName { get; set; }

		[DataMember]
		public string UserId { get; set; }
	}

	[DataContract]
	public class GetAccountResponse: GTAServiceResponse
	{
		[DataMember]
		public Account Account {get; set; }
	}
	
	[DataContract]
	public class UpdateAutoPaySettingsResponse: GTAServiceResponse
	{
		[DataMember]
		public bool Success {get; set; }
	}
	
	[DataContract]
	public class UpdatePaperlessBillSettingsResponse: GTAServiceResponse
	{
		[DataMember]
		public bool Success {get; set; }
	}
	
	[DataContract]
	public class GetSessionResponse: GTAServiceResponse
	{
		[DataMember]
		public string SecurityToken { get; set; }

		[DataMember]
		public int AccountID { get; set; }
	}
}
