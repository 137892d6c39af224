/*
 * Serializable card record holding billing details. It also has a Caption that is built on demand
 * from either the description or the card type, plus the last four characters of the card number.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract]
    public class CreditCard
    {
        [DataMember]
        public Int32 Id { get; set; }

        [DataMember]
        public Int64 ProfileId { get; set; }

        [DataMember]
        public Int32 AccountId { get; set; }

        [DataMember]
        public String FirstName { get; set; }

        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public String Company { get; set; }

        [DataMember]
        public String Address { get; set; }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public String State { get; set; }

        [DataMember]
        public String Zip { get; set; }

        [DataMember]
        public String Country { get; set; }

        [DataMember]
        public CardType CardType { get; set; }

        [DataMember]
        public string CardNumber { get; set; }

        [DataMember]
        public int ExpiresYYYY { get; set; }

        [DataMember]
        public int ExpiresMM { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string CVV { get; set; }

        /// <summary>
        /// Caption has no DataMember attribute, so the data contract leaves it out, and it is
        /// recomputed on every read.
        /// </summary>
        public string Caption { get { return GetCaption(); } }

        protected string GetCaption()
        {
            // Keeps up to the last four characters. "4111111111111111" gives "1111". A short
            // number such as "12" gives "12", because Math.Max keeps the start index from going
            // negative. A null number gives empty text, so the caption ends in "ending in ".
            string lastFour = CardNumber == null ? "" : CardNumber.Substring(Math.Max(0, CardNumber.Length - 4));

            if (String.IsNullOrEmpty(Description))
                return CardType.ToString() + " ending in " + lastFour;
            else
                return Description + " ending in " + lastFour;
        }

    }
}
