/*
 * REST contract for products. It lists an account's products, and it lists the services of one
 * product for a given location and account.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using GTA.Core.Service.Contract;

namespace GTA.Postpaid.Service.Contract
{
    [ServiceContract()]  
    public interface IProduct
    {
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"?accountId={accountId}")]
        GetProductsResponse GetByAccountId(int accountId);

        /// <summary>
        /// All three ids are query parameters under the services path.
        /// </summary>
        [OperationContract()]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, UriTemplate = @"services?locationId={locationId}&productId={productId}&accountId={accountId}")]
        GetProductServicesResponse GetServicesByProductId(int locationId, int productId, int accountId);
    }
}
