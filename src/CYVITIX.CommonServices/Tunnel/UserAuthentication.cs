/*
 * Holds a user's id, name and certificate thumbprint for transfer between processes; both
 * DataContract and Serializable are applied, so either serializer can handle it.
 */
using CYVITIX.CommonInterfaces.Tunnel;
using System;
using System.Runtime.Serialization;

namespace CYVITIX.CommonServices.Tunnel
{
    [DataContract]
    [Serializable]
    public class UserAuthentication : IUserAuthentication
    {
        [DataMember]
        public string UserId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Thumbprint { get; set; }
    }
}
