/*
 * Sends JSON HTTP requests to a REST service and turns each reply into a response object of type
 * T. A subclass sets ServiceURL and calls InvokeMethod with an HTTP verb and a query string; Mode
 * then picks a blocking call that returns or throws, or an asynchronous call whose outcome reaches
 * a callback as RESTAsyncCallbackArgs. BaseAddress and SecurityToken fall back to the static
 * globals when null. Both paths map 400 to ServiceBusinessException and 404 to
 * ServiceResourceNotFound, each carrying the parsed body, 401 to ServiceNotAuthorized, and
 * anything else to ServiceException.
 */
using System;
using System.Net;
using Newtonsoft.Json;
using System.IO;
using GTA.Core.Service.Contract;
using Newtonsoft.Json.Linq;

namespace GTA.Core.Service.Client
{
    public class ServiceClient
    {
        /// <summary>
        /// Static default shared by every client whose own BaseAddress is null.
        /// </summary>
        public static string GobalBaseAddress { get; set; }

        public static string GlobalSecurityToken { get; set; }

        public string BaseAddress
        {
            get;
            set;
        }

        public string SecurityToken
        {
            get;
            set;
        }

        /// <summary>
        /// Relative path placed between the base address and the parameters; subclasses assign it
        /// in their constructor.
        /// </summary>
        public string ServiceURL { get; protected set; }

        /// <summary>
        /// Public field read at call time, so changing it affects later calls on this instance
        /// only.
        /// </summary>
        public ServiceMode Mode = ServiceMode.Sync;

        public ServiceClient() { }

        /// <summary>
        /// Always synchronous, whatever Mode says.
        /// </summary>
        protected T InvokeMethod<T> (ServiceMethod method, string parameters) where T : GTAServiceResponse
        {
            return InvokeMethodSync<T> (method, parameters);
        }

        /// <summary>
        /// In async mode this returns default(T) at once, and the real result arrives only through
        /// Callback.
        /// </summary>
        protected T InvokeMethod<T> (ServiceMethod method, string parameters, RESTAsyncCallbackEventHandler<T> Callback) where T : GTAServiceResponse
        {
            if (Mode == ServiceMode.Sync) {
                return InvokeMethodSync<T>(method, parameters);
            } else {
                InvokeMethodAsync<T>(method, parameters, Callback);
                return default(T);
            }
        }

        /// <summary>
        /// The URL is plain concatenation with no separator added, e.g. base "B/" + "Account.svc/"
        /// + "?id=5" gives "B/Account.svc/?id=5".
        /// </summary>
        protected WebRequest BuildWebRequest (ServiceMethod method, string parameters)
        {
            string baseAddress = null;

            if (BaseAddress != null) {
                baseAddress = BaseAddress;
            } else {
                baseAddress = GobalBaseAddress;
            }
           
         
            WebRequest request = WebRequest.Create (baseAddress + ServiceURL + parameters);
            request.ContentType = "application/json";
            // No body is written, so all request data travels in the query string.
            request.ContentLength = 0;
            // The enum member's name becomes the HTTP verb, e.g. GET or POST.
            request.Method = method.ToString ();

            // The instance token wins over the global one; if both are null the header is left
            // out.
            if (SecurityToken != null) {
                request.Headers.Add("SECURITYTOKEN", SecurityToken);
            } else if (GlobalSecurityToken != null) {
                request.Headers.Add("SECURITYTOKEN", GlobalSecurityToken);
            }


            return request;
        }

        protected T InvokeMethodSync<T>(ServiceMethod method, string parameters) where T : GTAServiceResponse {
            WebRequest request = BuildWebRequest(method, parameters);
            string responseBody = null;
            try {
                // GetResponse throws WebException for error status codes, which the catch below
                // maps to service exceptions.
                using(HttpWebResponse response = request.GetResponse () as HttpWebResponse)
                    {

                    using(StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseBody = reader.ReadToEnd();
                    }
                }

                // Only WebException is caught here, so a JSON parse failure on a success reply
                // reaches the caller as a JsonException.
                return JsonConvert.DeserializeObject<T>(responseBody);
            } catch (WebException ex) {

                // A null Response means no HTTP reply arrived at all, e.g. a connection failure.
                if (ex.Response != null) {
                    using (HttpWebResponse response = (HttpWebResponse)ex.Response)
                    if (response.StatusCode == HttpStatusCode.BadRequest ||
                       response.StatusCode == HttpStatusCode.NotFound) {

                        using(StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                        {
                            responseBody = reader.ReadToEnd();
                        }

                        T resp = default(T);
                        // Parse failures are swallowed so the status code, not the body, decides
                        // which exception is thrown.
                        try {
                            resp = JsonConvert.DeserializeObject<T>(responseBody);

                        } catch { };
                        // A body that is empty or not the response's JSON still gives the exception a response, with no events.
                        if (resp == null) resp = Activator.CreateInstance<T>();
                        if (response.StatusCode == HttpStatusCode.BadRequest) {
                            throw new ServiceBusinessException(resp);
                        } else {
                            throw new ServiceResourceNotFound(resp);
                        }


                    } else if (response.StatusCode == HttpStatusCode.Unauthorized) {
                        throw new ServiceNotAuthorized();
                    } else {
                        // Any other status, such as 500, gives a ServiceException without response
                        // data.
                        throw new ServiceException();
                    }

                } else {
                    throw new ServiceException();
                }
            }
            
        }

        /// <summary>
        /// Returns as soon as the request is started; the state object carries the callback and
        /// request into AsyncRespCallback.
        /// </summary>
        protected void InvokeMethodAsync<T>(ServiceMethod method, string parameters, RESTAsyncCallbackEventHandler<T> Callback) where T:GTAServiceResponse {
            WebRequest request = BuildWebRequest (method, parameters);
            AsyncRequestState<T> reqState = new AsyncRequestState<T>();
            reqState.Callback = Callback;
            reqState.Request = (HttpWebRequest)request;

            // AsyncRespCallback<T> runs when the reply arrives, typically on a worker thread
            // rather than the caller's.
            request.BeginGetResponse(AsyncRespCallback<T>, reqState);

        }

        protected void AsyncRespCallback<T>(IAsyncResult asynchronousResult) where T:GTAServiceResponse 
        {

            // AsyncState is the AsyncRequestState built in InvokeMethodAsync.
            AsyncRequestState<T> asyncObj = (AsyncRequestState<T>)asynchronousResult.AsyncState;
            HttpWebRequest request = asyncObj.Request;

            string responseBody = null;

            try
            {
                // EndGetResponse throws WebException for error statuses, just as GetResponse does
                // in the sync path.
                using (HttpWebResponse response = request.EndGetResponse(asynchronousResult) as HttpWebResponse)
                {

                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseBody = reader.ReadToEnd();
                    }


                }

                T retVal = JsonConvert.DeserializeObject<T>(responseBody);

                RESTAsyncCallbackArgs<T> args = new RESTAsyncCallbackArgs<T>();
                args.Response = retVal;
                asyncObj.Callback(this, args);
            }
            catch (WebException ex)
            {
                // Response is filled only for 400 and 404; other failures carry just the
                // exception.
                RESTAsyncCallbackArgs<T> args = new RESTAsyncCallbackArgs<T>();

                if (ex.Response != null)
                {
                    using (HttpWebResponse response = (HttpWebResponse)ex.Response)
                    if (response.StatusCode == HttpStatusCode.BadRequest ||
                       response.StatusCode == HttpStatusCode.NotFound)
                    {

                        using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                        {
                            responseBody = reader.ReadToEnd();
                        }


                        T resp = default(T);
                        try
                        {
                            resp = JsonConvert.DeserializeObject<T>(responseBody);
                            args.Response = resp;

                        }
                        catch { };
                        // A body that is empty or not the response's JSON still gives the exception a response, with no events.
                        if (resp == null) args.Response = resp = Activator.CreateInstance<T>();

                        if (response.StatusCode == HttpStatusCode.BadRequest)
                        {

                            args.Exception = new ServiceBusinessException(resp);
                        }
                        else
                        {
                            args.Exception = new ServiceResourceNotFound(resp);
                        }


                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        args.Exception = new ServiceNotAuthorized();
                    }
                    else
                    {
                        args.Exception = new ServiceException();
                    }

                }
                else
                {
                    args.Exception = new ServiceException();
                }
                // Every WebException branch ends in exactly one callback, with the exception in
                // args instead of thrown.
                asyncObj.Callback(this, args);
            }
            catch (JsonException ex)
            {
                // A success whose body is not the response's JSON reaches the handler as that error.
                RESTAsyncCallbackArgs<T> args = new RESTAsyncCallbackArgs<T>();
                args.Exception = ex;
                asyncObj.Callback(this, args);
            }
        }

        /// <summary>
        /// Lets a subclass report a failure it detects itself like a 400: in Async mode the handler
        /// gets both the exception and the response and default(T) is returned; any other Mode
        /// throws.
        /// </summary>
        protected T ReturnBusinessException<T>(T resp, RESTAsyncCallbackEventHandler<T> Callback) where T : GTAServiceResponse
        {
            if (Mode == ServiceMode.Async)
            {
                RESTAsyncCallbackArgs<T> args = new RESTAsyncCallbackArgs<T>();
                args.Exception = new ServiceBusinessException(resp);
                args.Response = resp;
                Callback.Invoke(this, args);
                return default(T);

            }
            else
            {
                throw new ServiceBusinessException(resp);
            }
        }

        
   
    }
}
