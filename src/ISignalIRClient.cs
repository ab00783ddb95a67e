namespace NordaDor
{
    /// <summary>
    /// Every callback the server can send to a client; F4P4Client registers each as a hub handler.
    /// </summary>
    public interface ISignalIRClient : ISignalIRProjectClient, ISignalIRStoryActionClient, ISignalIRStoryAssetClient
    {
    }
}
