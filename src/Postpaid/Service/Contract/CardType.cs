using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace GTA.Postpaid.Service.Contract
{
    [DataContract()]
    [Serializable()]
    public enum CardType
    {
        /// <summary>
        /// Values start at 1. Because of [DataContract], serializers emit the names, so renaming a
        /// member changes what goes over the wire.
        /// </summary>
        Amex = 1,
        Disc = 2,
        MC = 3,
        Visa = 4,
    }
}
