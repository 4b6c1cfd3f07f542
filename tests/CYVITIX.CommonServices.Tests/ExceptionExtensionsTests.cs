using System;
using System.Reflection;
using CYVITIX.CommonInterfaces;
using Xunit;

namespace CYVITIX.CommonServices.Tests
{
    /// <summary>
    /// Tests of the rule that tells which exceptions the agent must not swallow.
    /// </summary>
    public class ExceptionExtensionsTests
    {
        [Fact]
        public void IsFatalSeesOutOfMemoryAlsoWhenWrapped()
        {
            Assert.True(new OutOfMemoryException().IsFatal());
            // The check looks inside TargetInvocationException and TypeInitializationException for
            // an OutOfMemoryException.
            Assert.True(new TargetInvocationException(new OutOfMemoryException()).IsFatal());
            Assert.True(new TypeInitializationException("T", new OutOfMemoryException()).IsFatal());
            // InsufficientMemoryException derives from OutOfMemoryException but must not count, so
            // the check cannot rely on the type hierarchy alone.
            Assert.False(new InsufficientMemoryException().IsFatal());
            // Wrapping alone does not make an exception fatal; only the inner type decides.
            Assert.False(new TargetInvocationException(new InvalidOperationException()).IsFatal());
        }
    }
}
