namespace NordaDor
{
    /// <summary>
    /// Every hub method a client can call; F4P4Client exposes it as ServerMethods.
    /// </summary>
    public interface ISignalIRServer : ISignalIRProjectServer, ISignalIRStoryActionServer, ISignalIRStoryAssetServer, ISignalIRUserServer
    {
    }
}
