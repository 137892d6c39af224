/*
 * Product kinds numbered from one, which FAQ product ids are matched against.
 */
using System.CodeDom.Compiler;

namespace GTA.Postpaid.Service.Contract
{
    public enum ProductType
    {
        Internet = 1,
        LandLine = 2,
        Video = 3,
        Wireless = 4
    }
}
