/*
 * Provides custom exception types, a null-argument check, a way to run an action on each item in
 * its own thread while collecting the items that threw, and retries for calls that fail with
 * certain RPC COM errors. Every retry overload goes through one private loop. That loop returns
 * the call's result, runs an optional step between attempts and rethrows the last retryable error
 * when attempts run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Evtenia.Utils;

namespace PMAdminControls.Utils
{
    internal class MethodNotImplementedException : Exception
    {
        public MethodNotImplementedException(string message) : base(message) { }
    }

    internal class PMACGenericException : Exception
    {
        public PMACGenericException(string message) : base(message) { }
    }

    internal class ConfigException : Exception
    {
        public ConfigException(string message) : base(message) { }
    }

    //Handy method for doing null pointer checking for lazy people.  Saves a littl typing.
    internal static class Validations
    {
        /// <summary>
        /// Throws ArgumentNullException naming "obj", whatever the caller's own parameter is
        /// called.
        /// </summary>
        public static void ValidateParam(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
        }
    }

    internal static class Functional
    {
        /// <summary>
        /// Binds arg1 into a parameterless ThreadStart, so a one-argument action can start a
        /// Thread.
        /// </summary>
        public static ThreadStart PartialApplication<T>(Action<T> act, T arg1)
        {
            return () => { act(arg1); };
        }

        /// <summary>
        /// Creates one thread per item, starts them all and then joins them all, so it returns only
        /// after every action has finished. An action that throws is recorded instead of
        /// propagated, and the returned list holds those items in the order they failed. The list
        /// is empty when items is empty.
        /// </summary>
        public static List<T> InParallel<T>(IEnumerable<T> items, Action<T> action)
        {
            List<T> failedItems = new List<T>();
            Action<T> ct = arg =>
            {
                try
                {
                    action(arg);
                }
                catch
                {
                    // Several threads can fail at once, so additions to the shared list are
                    // serialized.
                    lock (failedItems)
                    {
                        failedItems.Add(arg);
                    }
                }
            };
            List<Thread> threads = new List<Thread>();
            foreach (T item in items)
            {
                threads.Add(new Thread(PartialApplication(ct, item)));
            }
            foreach (Thread t in threads)
            {
                t.Start();
            }
            foreach (Thread t in threads)
            {
                t.Join();
            }
            return failedItems;
        }

        public static T with_retries<T>(uint retry_count, Func<T> fn)
        {
            return (T)with_retries_wrapper(retry_count, fn, () => { });
        }
        
        public static T with_retries<T>(uint retry_count, Func<T> fn, Action between)
        {
            return (T)with_retries_wrapper(retry_count, fn, between);
        }

        public static void with_retries(uint retry_count, Action fn)
        {
            // The Action is wrapped as a Func that returns null so it can share the generic retry
            // loop.
            Func<object> fnr = () => { fn(); return null; };
            with_retries_wrapper(retry_count, fnr, () => { } );
        }

        public static void with_retries(uint retry_count, Action fn, Action between)
        {
            Func<object> fnr = () => { fn(); return null; };
            with_retries_wrapper(retry_count, fnr, between);
        }

        // lets just cast it to object here because generic lambdas are pants
        private static object with_retries_wrapper<T>(uint retry_count, Func<T> fn, Action between)
        {
            // Holds the last retryable COM error so it can be rethrown when attempts run out.
            System.Runtime.InteropServices.COMException lastone = null;
            // retry_count is the total number of attempts. With 3, and every attempt failing
            // retryably, fn runs three times, between runs twice and then the last error is
            // thrown. With 0, no attempt is made and ApplicationException is thrown.
            for (uint i = 0; i < retry_count; ++i)
            {
                if (i != 0)
                {
                    // If the between step throws, retrying stops and the previous attempt's
                    // retryable error is rethrown.
                    try
                    {
                        between();
                    }
                    catch { break; }
                }
                try
                {
                    T val = fn();
                    return val;
                }
                catch (System.Runtime.InteropServices.COMException e)
                {
                    // Only these three RPC error codes are retried; any other COMException, and
                    // any non-COM exception, leaves the loop at once.
                    if (e.ErrorCode == Com.RPC_S_CALL_FAILED ||
                        e.ErrorCode == Com.RPC_S_SERVER_UNAVAILABLE ||
                        e.ErrorCode == Com.RPC_S_CALL_FAILED_DNE)
                    {
                        lastone = e;
                        continue;
                    }
                    throw;
                }
            }
            if (lastone != null) throw lastone;
            throw new ApplicationException(
                "with_retries ran out of goes but didn't throw an exception on the last one");
        }
                
    }
}
