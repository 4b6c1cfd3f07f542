namespace CYVITIX.CommonInterfaces
{
    /// <summary>
    /// Result codes used as int returns by the service and manager calls and as
    /// IConnectionStateInfo.ErrorCode. Values mix signs (-1, 0, 206, -272), so compare against a
    /// specific constant or SCP_OK; the sign alone does not tell success from failure.
    /// </summary>
    public class Errors
    {
        /* Common errors for S7-OpenTunnel */
        public const int SCP_NOT_OK = -1;               // (0xFFFFFFFF) general not ok
        public const int SCP_OK = 0;                    // (0) general ok
        public const int SCP_PARAM = 206;               // (0x000000CE) invalid param
        public const int SCP_TIMEOUT = 219;             // (0x000000DB) timeout
        public const int SCP_NO_LICENSE = 252;          // (0x000000FC) missing license
        public const int SCP_NO_DEVICE_AVAILABLE = 244; // (0x000000F4), device not available (maybe invalid config or no license)
        public const int SCP_MEM = 210;                 // Memory allocation
        public const int REM_ABORT = 928;
        public const int SCP_NO_CHANNEL = 260;          // Unknown channel        
        public const int SCP_NOT_AUTHORIZED = 266;      // Connection to router authorization failed
        public const int SCP_NOT_REACHABLE = 262;       // Cannot connection to router
        public const int SCP_ALM_NOT_INSTALLED = 264;   // Needed dll not installed
        public const int SCP_ALM_CALL_ERROR = 265;
        public const int SCP_NOT_VALID_CERTIFICATE = 267; // Certificate not valid
        /// <summary>
        /// The negative codes from -268 to -276 are separate codes from the positive 260 to 267
        /// range, so -270 and 270 do not match.
        /// </summary>
        public const int SCP_CONFIG_CERT_NO_LEGAL_HOSTNAME = -272; // The configured certificate has no legal host name
        public const int SCP_TUNNEL_SWITCH_NOT_POSSIBLE = -270;    // SCP_TUNNEL_SWITCH_NOT_POSSIBLE
        public const int SCP_CONFIG_READ_ONLY = -271;              // SCP_CONFIG_READ_ONLY
        public const int SCP_NOT_SUPPORTED = 263;                  // operation not supported 
        public const int SCP_WCF_SECURITY_TOKEN = 261;
        public const int SCP_NET_COMM_ERROR = -268;  // SCP_NET_COMM_ERROR
        public const int SCP_TCP_CONFIG_INVALID = -273;            // SCP_TCP_CONFIG_INVALID
        public const int SCP_HTTPS_CONFIG_INVALID = -274;          // SCP_HTTPS_CONFIG_INVALID
        public const int SCP_AZURE_CONFIG_INVALID = -275;          // SCP_AZURE_CONFIG_INVALID  
        public const int SCP_SIMATIC_NET_INSTALLED = -276;            // SCP_SIMATIC_NET_INSTALLED
    }
}
