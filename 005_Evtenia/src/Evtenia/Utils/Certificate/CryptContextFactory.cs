/*
 * Creates the crypt context that fits the current runtime, choosing the managed implementation
 * when MonoRuntime.IsMono is true.
 */
namespace Evtenia.Utils.Certificate
{
    public class CryptContextFactory: ICryptContextFactory
    {
        public ICryptContext CreateCryptContext(string keyContainerName)
        {
            return Evtenia.Utils.IMC.MonoRuntime.IsMono ? (ICryptContext)new ManagedCryptContext(keyContainerName) : new CryptContext(keyContainerName);
        }
    }
}
