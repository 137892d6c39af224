/*
 * REST contract that returns a bill as a raw stream. The bill is addressed by path segments for
 * account, bill date, bill cycle and security token.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface IBillPDF
    {
        [OperationContract()]
        [WebInvoke(Method = "GET", UriTemplate = @"{accountID}/{billDate}/{billCycle}/{securityToken}")]
        Stream Get(string accountID, string billDate, string billCycle, string securityToken);
    }
}
