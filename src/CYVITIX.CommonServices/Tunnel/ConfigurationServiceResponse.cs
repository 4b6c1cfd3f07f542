namespace CYVITIX.CommonServices.Tunnel
{
    using CYVITIX.CommonInterfaces.Tunnel;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The configuration service response.
    /// </summary>
    [DataContract]
    internal class ConfigurationServiceResponse : IConfigurationServiceResponse
    {
        /// <summary>Gets or sets the command.</summary>
        [DataMember]
        public Commands Command { get; set; }

        /// <summary>Gets or sets the request identifier.</summary>
        [DataMember]
        public int RequestId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the result of the command execution.
        /// </summary>
        [DataMember]
        public int Result { get; set; }

        /// <summary>Gets or sets the time stamp.</summary>
        [DataMember]
        public DateTimeOffset TimeStamp { get; set; }

        /// <summary>Gets or sets the data.</summary>
        [DataMember]
        public object Data { get; set; }

        /// <summary>The to string.</summary>
        /// <returns>The <see cref="string"/>.</returns>
        public override string ToString()
        {
            // Command prints as its enum name, or as a number for values outside Commands.
            // TimeStamp uses the current culture's format. RequestId and Data are left out.
            return this.Command.ToString() + " at " + this.TimeStamp.ToString() + " with result = " + this.Result.ToString();
        }
    }
}
