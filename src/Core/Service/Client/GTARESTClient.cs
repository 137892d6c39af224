/*
 * Types the REST client layer uses to report results: callback arguments carrying either a failure
 * or a typed response, exceptions where business failures keep the server response, and a holder
 * passed between the start and end of an async request.
 */
using System;
using System.Net;
using GTA.Core.Service.Contract;

namespace GTA.Core.Service.Client
{
    public class RESTAsyncCallbackArgs<T>: EventArgs where T:GTAServiceResponse
	{
		public Exception Exception { get; set; }
		public T Response { get; set; }
	}

	// Base class for service exceptions
    public class ServiceException: Exception
    {
		public ServiceException ()
		{
		}
    }

    public class ServiceBusinessException: ServiceException
    {
		public GTAServiceResponse Response { get; protected set; }
		
		protected ServiceBusinessException (){}
        public ServiceBusinessException (GTAServiceResponse resp)
        {
			Response = resp;
        }
    }

	public class ServiceResourceNotFound: ServiceBusinessException
	{
		public ServiceResourceNotFound (GTAServiceResponse resp): base (resp)
		{}
	}

	/// <summary>
	/// Derives straight from Exception, not ServiceException, so checks for
	/// ServiceBusinessException, such as those in AlertUtil, never match it.
	/// </summary>
	public class ServiceNotAuthorized: Exception
    {
    }

	// Object used to send async data between BeginGetResponse and EndGetResponse
    public class AsyncRequestState<T> where T:GTAServiceResponse
    {
        public HttpWebRequest Request;
        public RESTAsyncCallbackEventHandler<T> Callback;
    }
}
