using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract()]
    [Serializable()]
    public enum Months
    {
        /// <summary>
        /// Starts at 1, so the value equals the calendar month number, for example March = 3.
        /// </summary>
        January = 1,
        February = 2,
        March = 3,
        April = 4,
        May = 5,
        June = 6,
        July = 7,
        August = 8,
        September = 9,
        October = 10,
        November = 11,
        December = 12
    }
}
