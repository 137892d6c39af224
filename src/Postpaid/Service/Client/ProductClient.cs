/*
 * Client for the product service. The constructor sets the base ServiceClient's relative endpoint.
 * Each call formats its integer arguments into a query string and passes it to the inherited
 * InvokeMethod with the GET verb and the matching completion event, returning whatever that
 * yields.
 */
using System;
using GTA.Core.Service.Contract;
using GTA.Core.Service.Client;
using GTA.Postpaid.Service.Contract;

namespace GTA.Postpaid.Service.Client
{
    public class ProductClient : ServiceClient, GTA.Postpaid.Service.Contract.IProduct 
    {
        public ProductClient()
        {
            this.ServiceURL = "Product.svc/";
        }

        public event RESTAsyncCallbackEventHandler<GetProductsResponse> GetByAccountIdCompleted;
        public GetProductsResponse GetByAccountId(int accountId)
        {
            // This query starts directly with '?' and has no path segment, so it targets the
            // service path itself, unlike the "services" call below.
            return InvokeMethod<GetProductsResponse>(ServiceMethod.GET, String.Format("?accountId={0}", accountId), GetByAccountIdCompleted);
        }

        public event RESTAsyncCallbackEventHandler<GetProductServicesResponse> GetServicesByProductIdCompleted;
        public GetProductServicesResponse GetServicesByProductId(int locationId, int productId, int accountId)
        {
            return InvokeMethod<GetProductServicesResponse>(ServiceMethod.GET, String.Format("services?locationId={0}&productId={1}&accountId={2}", locationId, productId, accountId), GetServicesByProductIdCompleted);
        }
    }
}
