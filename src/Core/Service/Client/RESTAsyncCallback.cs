using System;
using GTA.Core.Service.Contract;

namespace GTA.Core.Service.Client
{
    /// <summary>
    /// Delegate of the custom event, generic based
    /// </summary>
    /// <typeparam name="T">Type of the RestResponse class</typeparam>
    /// <param name="sender">Object in which the event is thrown</param>
    /// <param name="e">EventArgument that include the GTAService response from the callback</param>
    public delegate void RESTAsyncCallbackEventHandler<T>(object sender, RESTAsyncCallbackArgs<T> e) where T : GTAServiceResponse;
}
