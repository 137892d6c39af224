/*
 * Calendar months for data contracts, numbered one to twelve so that casting a value to int gives
 * the usual month number; for example, (int)Months.March is 3.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract()]
    [Serializable()]
    public enum Months
    {
        [EnumMember]
        January = 1,
        [EnumMember]
        February = 2,
        [EnumMember]
        March = 3,
        [EnumMember]
        April = 4,
        [EnumMember]
        May = 5,
        [EnumMember]
        June = 6,
        [EnumMember]
        July = 7,
        [EnumMember]
        August = 8,
        [EnumMember]
        September = 9,
        [EnumMember]
        October = 10,
        [EnumMember]
        November = 11,
        [EnumMember]
        December = 12
    }
}
