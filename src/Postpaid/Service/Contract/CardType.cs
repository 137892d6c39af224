/*
 * Card brands for data contracts, with each member serialized through EnumMember and holding a
 * fixed value from one to four.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract()]
    [Serializable()]
    public enum CardType
    {
        [EnumMember]
        Amex = 1,
        [EnumMember]
        Disc = 2,
        [EnumMember]
        MC = 3,
        [EnumMember]
        Visa = 4,
    }
}
