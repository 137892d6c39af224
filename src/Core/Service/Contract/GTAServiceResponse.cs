/*
 * Base type for service replies: every reply gets an event list, which the constructor starts
 * empty rather than null.
 */
using System.Runtime.Serialization;
using GTA.Postpaid.Service.Contract;

namespace GTA.Core.Service.Contract
{
    [DataContract]
    public class GTAServiceResponse
    {
        [DataMember]
        public GTAEventList Events { get; protected set; }

        public GTAServiceResponse() 
        {
            Events = new GTAEventList();            
        }
    }
}
