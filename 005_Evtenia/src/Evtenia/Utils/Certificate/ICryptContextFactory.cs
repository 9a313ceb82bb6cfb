/*
 * Declares a factory that creates an ICryptContext from a key container name.
 */
using System;

namespace Evtenia.Utils.Certificate
{
    public interface ICryptContextFactory
    {
        ICryptContext CreateCryptContext(String keyContainerName);
    }
}
