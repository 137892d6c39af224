/*
 * Reply contracts for credit card operations. Each derives from GTAServiceResponse, so it carries
 * the event list alongside its own result: an array of cards, a single card, or a Success flag.
 * The create reply also returns the profile id and the new card's id.
 */
using GTA.Core.Service.Contract;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract]
    public class GetCreditCardsResponse : GTAServiceResponse
    {
        [DataMember]
        public CreditCard[] CreditCards { get; set; }
    }

    [DataContract]
    public class GetCreditCardResponse : GTAServiceResponse
    {
        [DataMember]
        public CreditCard CreditCard { get; set; }
    }
	
    [DataContract]
    public class CreateCreditCardResponse : GTAServiceResponse
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public long ProfileID { get; set; }
        [DataMember]
        public long CreditCardId { get; set; }
    }

    [DataContract]
    public class UpdateCreditCardResponse : GTAServiceResponse
    {
        [DataMember]
        public bool Success { get; set; }
    }

    [DataContract]
    public class DeleteCreditCardResponse : GTAServiceResponse
    {
        [DataMember]
        public bool Success { get; set; }
    }
}
