/*
 * Contracts for account transaction history and for creating a payment. Both reply types inherit
 * the event list from GTAServiceResponse.
 */
using System;
using GTA.Core.Service.Contract;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract]
    public class Transaction
    {
        [DataMember]
        public Int32 AccountID { get; set; }
        [DataMember]
        public Int32 TransactionID { get; set; }
        [DataMember]
        public TransactionType TransactionType { get; set; }
        [DataMember]
        public DateTime TransactionDate { get; set; }
        /// <summary>
        /// Amount, Balance and BillCycle are nullable, so a transaction may arrive without them,
        /// and readers must check HasValue before use.
        /// </summary>
        [DataMember]
        public double? Amount { get; set; }
        [DataMember]
        public double? Balance { get; set; }
        [DataMember]
        public int? BillCycle { get; set; }


    }

    [DataContract]
    public class GetTransactionResponse : GTAServiceResponse
    {
        [DataMember]
        public Transaction[] Transactions { get; set; }
    }
	
    [DataContract]
    public class CreatePaymentResponse : GTAServiceResponse
    {
         /// <summary>
         /// Amount is nullable here too, while PaymentID and Success are value types that read 0
         /// and false when they are not set.
         /// </summary>
         [DataMember]
        public Double? Amount { get; set; }

        [DataMember]
        public Int64 PaymentID { get; set; }

        [DataMember]
        public Boolean Success { get; set; }
    }

}
