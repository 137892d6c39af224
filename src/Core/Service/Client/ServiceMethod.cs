namespace GTA.Core.Service.Client
{
    /// <summary>
    /// Types of HTTP connections enabled in the Service
    /// </summary>
    public enum ServiceMethod
    {
        /// <summary>
        /// Get Method (HTTP)
        /// </summary>
        GET = 0,

        /// <summary>
        /// Post Method (HTTP)
        /// </summary>
        POST = 1,

        /// <summary>
        /// Put Method (HTTP)
        /// </summary>
        PUT = 2,

        /// <summary>
        /// Delete Method (HTTP)
        /// </summary>
        DELETE = 3
    }
}
