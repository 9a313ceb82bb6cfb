// Stand-in for System.DirectoryServices.AccountManagement (not shipped with Mono), holding the members the product
// administrators check calls: a domain principal context, a group found by identity, its members and their SIDs.
// Under Mono this machine belongs to no domain: a domain context can reach no domain controller and says so, as the
// real library does when the server can't be contacted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0,
        Domain = 1,
        ApplicationDirectory = 2,
    }

    public class PrincipalException : Exception
    {
        public PrincipalException(string message) : base(message) { }
    }

    public class PrincipalServerDownException : PrincipalException
    {
        public PrincipalServerDownException(string message) : base(message) { }
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType, string name)
        {
            if (contextType != ContextType.Machine)
            {
                throw new PrincipalServerDownException(string.Format("The server could not be contacted: {0} is not a domain this machine belongs to.", name));
            }
            ContextType = contextType;
            Name = name;
        }

        public ContextType ContextType { get; private set; }
        public string Name { get; private set; }

        public void Dispose()
        {
        }
    }

    public abstract class Principal : IDisposable
    {
        public SecurityIdentifier Sid { get; protected set; }

        public void Dispose()
        {
        }
    }

    public class PrincipalSearchResult<T> : IEnumerable<T>, IDisposable
    {
        private readonly List<T> m_items;

        internal PrincipalSearchResult(List<T> items)
        {
            m_items = items;
        }

        public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return m_items.GetEnumerator(); }

        public void Dispose()
        {
        }
    }

    public class GroupPrincipal : Principal
    {
        // A machine context holds no groups with SIDs under Mono: nothing is found.
        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            return null;
        }

        public PrincipalSearchResult<Principal> GetMembers()
        {
            return new PrincipalSearchResult<Principal>(new List<Principal>());
        }
    }
}
