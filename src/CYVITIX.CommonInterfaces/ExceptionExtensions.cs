using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace CYVITIX.CommonInterfaces
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Returns true if the exception, or one wrapped inside TypeInitializationException or
        /// TargetInvocationException, is of a kind callers should not catch and carry on from. A
        /// null exception gives false.
        /// </summary>
        public static bool IsFatal(this Exception exception)
        {
            while (exception != null)
            {
                // InsufficientMemoryException derives from OutOfMemoryException but is excluded.
                // MemoryFailPoint throws it before any allocation is tried, so it counts as
                // non-fatal.
                if (exception is OutOfMemoryException && !(exception is InsufficientMemoryException) ||
                    (exception is ThreadAbortException || exception is AccessViolationException ||
                     exception is SEHException || exception is StackOverflowException))
                {
                    return true;
                }

                // These exceptions aren't themselves fatal, but since the CLR uses them to wrap other exceptions,
                // we want to check to see whether they've been used to wrap a fatal exception.  If so, then they
                // count as fatal.
                if (exception is TypeInitializationException || exception is TargetInvocationException)
                {
                    exception = exception.InnerException;
                }
                else
                {
                    // Other wrappers, such as AggregateException, end the walk and their inner
                    // exceptions are not examined.
                    break;
                }
            }
            return false;
        }
    }
}
