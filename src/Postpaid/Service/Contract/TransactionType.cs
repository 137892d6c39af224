/*
 * Serializable data-contract transaction kinds, either a bill or a payment, numbered from one.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract()]
    [Serializable()]
    public enum TransactionType
    {
        [EnumMember]
        Bill = 1,
        [EnumMember]
        Payment = 2
    }
}
