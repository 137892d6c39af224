/*
 * Business-rule exception base plus two subtypes, one for a missing resource and one for a refused
 * resource; all have only parameterless constructors, so none carries a message.
 */
using System;

namespace GTA.Core.Service.Contract
{
    public class GTABusinessException : Exception
    {
        public GTABusinessException() : base() { }
    }
    
    public class GTAResourceNotFound : GTABusinessException
    {
        public GTAResourceNotFound() : base() { }
    }

    public class GTANotAuthorizedForResource : GTABusinessException
    {
        public GTANotAuthorizedForResource() : base() { }
    }
}
