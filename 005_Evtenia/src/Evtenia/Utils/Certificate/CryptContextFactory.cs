namespace Evtenia.Utils.Certificate
{
    public class CryptContextFactory: ICryptContextFactory
    {
        public ICryptContext CreateCryptContext(string keyContainerName)
        {
            return new CryptContext(keyContainerName);
        }
    }
}
