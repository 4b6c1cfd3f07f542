/*
 * Defines the WCF operations for configuring the tunnel service: switching its mode, reading and
 * applying client or server configuration, handling certificates, testing a connection and
 * checking the licence. Most operations come in pairs. One form takes a requestId and returns
 * nothing, and the other form, usually named with a Sync suffix, returns the result directly. Both
 * forms take the same other arguments. Certificate operations that return a result hand back an
 * IConfigurationServiceResponse, whose Data holds the payload. Mode switches and configuration
 * writes return an int error code from Errors instead.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace CYVITIX.CommonInterfaces.Tunnel
{
    [ServiceContract]
    interface IConfigurationService
    {
        /// <summary>
        /// The requestId variants return nothing themselves. The caller matches the answer by the
        /// RequestId carried in the resulting IConfigurationServiceResponse.
        /// </summary>
        [OperationContract]
        void ActivateLocalMode(int requestId);

        /// <summary>
        /// IsOneWay = false is the WCF default, so this operation behaves the same as one marked
        /// with a plain OperationContract.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        Int32 ActivateLocalModeSync();

        [OperationContract]
        void ActivateServerMode(int requestId);

        [OperationContract(IsOneWay = false)]
        Int32 ActivateServerModeSync();

        [OperationContract]
        void ActivateClientMode(int requestId);

        [OperationContract(IsOneWay = false)]
        Int32 ActivateClientModeSync();

        [OperationContract]
        void ReadClientConfiguration(int requestId);

        [OperationContract(IsOneWay = false)]
        IConfiguration ReadClientConfigurationSync();

        [OperationContract]
        void ApplyNewClientConfiguration(int requestId, IConfiguration newConfiguration);

        [OperationContract(IsOneWay = false)]
        Int32 ApplyNewClientConfigurationSync(IConfiguration newConfiguration);

        [OperationContract(IsOneWay = false)]
        IConfiguration ReadServerConfigurationSync();

        [OperationContract]
        void ReadServerConfiguration(int requestId);

        [OperationContract(IsOneWay = false)]
        Int32 ApplyServerConfigurationSync(IConfiguration newConfiguration);

        [OperationContract]
        void ApplyServerConfiguration(int requestId, IConfiguration newConfiguration);

        /// <summary>
        /// This operation has no Sync partner with the same name. Its direct form is
        /// CreateImportCertificateSync, which takes the same filePath.
        /// </summary>
        [OperationContract]
        void CreateImportCertificate(int requestId, string filePath);

        [OperationContract]
        void CreateUserAuthCertificate(int requestId, string name, DateTime starTimeUtc, DateTime endTimeUtc, string filePath);

        [OperationContract]
        void ImportCertificate(int requestId, Modes mode, string filePath);

        [OperationContract]
        void ExportCertificate(int requestId, String thumbprint, Modes mode, string filePath);

        [OperationContract]
        void GetCertificatesFromStore(int requestId, Modes mode);

        [OperationContract]
        IConfigurationServiceResponse CreateImportCertificateSync(string filePath);

        [OperationContract]
        IConfigurationServiceResponse CreateUserAuthCertificateSync(string name, DateTime starTimeUtc, DateTime endTimeUtc, string filePath);

        [OperationContract]
        IConfigurationServiceResponse ImportCertificateSync(Modes mode, string filePath);

        [OperationContract]
        IConfigurationServiceResponse ExportCertificateSync(String thumbprint, Modes mode, string filePath);

        [OperationContract]
        IConfigurationServiceResponse GetCertificatesFromStoreSync(Modes mode);

        [OperationContract]
        void CheckClientConnection4Config(int requestId, IConfiguration configurationToCheck);

        [OperationContract(IsOneWay = false)]
        int CheckClientConnection4ConfigSync(IConfiguration configurationToCheck);

        [OperationContract]
        void CheckLicence(int requestId);

        [OperationContract(IsOneWay = false)]
        bool CheckLicenceSync();

        [OperationContract(IsOneWay = false)]
        IConfiguration GetClientConfiguration();

        /// <summary>
        /// KeepAlive takes and returns nothing; a call to it only exercises the connection.
        /// </summary>
        [OperationContract]
        void KeepAlive();

        /// <summary>
        /// CreateExportCertificate has no requestId form. It takes a mode and a list of domain
        /// names in addition to the certificate name and validity window.
        /// </summary>
        [OperationContract]
        IConfigurationServiceResponse CreateExportCertificate(Modes mode, string name, DateTime startTimeUtc,DateTime endTimeUtc, string filePath,List<string> domainNames);
    }
}
