namespace GTA.Core.Service.Client
{
    /// <summary>
    /// Types of service callback methods (Async or Sync)
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>
        /// Callbacks of type Async
        /// </summary>
        Async = 0,

        /// <summary>
        /// Callbacks of type Sync
        /// </summary>
        Sync = 1
    }
}
