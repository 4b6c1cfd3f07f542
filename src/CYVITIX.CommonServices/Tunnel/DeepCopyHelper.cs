/*
 * Clones an object by writing it to a memory stream with DataContractSerializer and reading it
 * back.
 */
namespace CYVITIX.CommonServices.Tunnel
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;

    internal static class Helper
    {
        public static T MakeDeepCopy<T>(T objectToCopy)
            where T : class, new()
        {
            using (MemoryStream ms = new MemoryStream ())
            {
                // No known types, unlimited item count, extension data kept, object references
                // preserved, plus a custom type resolver.
                DataContractSerializer data = new DataContractSerializer (typeof(T), null, Int32.MaxValue, false, true, null, new TunnelServicesTypeResolver ());
                data.WriteObject (ms, objectToCopy);
                // Rewinds so reading starts at the written data.
                ms.Position = 0;
                return (T) data.ReadObject (ms);
            }
        }
    }
}
