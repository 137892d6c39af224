/*
 * Serializable event record holding a class, type id, message and reference, all set once through
 * the public constructor and exposed to serializers by the DataMember attributes.
 */
using System.Runtime.Serialization;
namespace GTA.Core.Service.Contract
{
    [DataContract]
    public class GTAEvent 
    {
        [DataMember]
        public string TypeId { get; protected set; }
        [DataMember]
        public EventClass EventClass { get; protected set; }
        [DataMember]
        public string Message { get; protected set; }
        [DataMember]
        public string Reference { get; protected set; }

        /// <summary>
        /// Leaves every property at its default; since the setters are protected, only subclasses
        /// can fill them afterwards.
        /// </summary>
        protected GTAEvent() { }
        /// <summary>
        /// An omitted reference becomes an empty string, not null.
        /// </summary>
        public GTAEvent(EventClass eventClass, string typeId, string message, string reference = "")
        {
            this.EventClass = eventClass;
            this.TypeId = typeId;
            this.Message = message;
            this.Reference = reference;
        }
    }
}
