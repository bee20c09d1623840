namespace Galbemex.Licensing.Client.LicensingService {
    [System.ServiceModel.ServiceContractAttribute(Namespace = "com.galbemex.odp.webservices.licensing.secure", ConfigurationName="Galbemex.Licensing.Client.LicensingService.LicensingWS")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    public interface LicensingWS
    {
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicense/Fault/DbException" +
            "", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicense/Fault/InvalidParameterE" +
            "xception", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicense/Fault/MissingParame" +
            "terException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.updateLicenseResponse updateLicense(Galbemex.Licensing.Client.LicensingService.updateLicenseRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseResponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.updateLicenseResponse> updateLicenseAsync(Galbemex.Licensing.Client.LicensingService.updateLicenseRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreementRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreementResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreement/Fault/MissingParame" +
            "terException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreement/Fault/InvalidParameterE" +
            "xception", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreement/Fault/DbException" +
            "", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.findAgreementResponse findAgreement(Galbemex.Licensing.Client.LicensingService.findAgreementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreementRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/findAgreementResponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.findAgreementResponse> findAgreementAsync(Galbemex.Licensing.Client.LicensingService.findAgreementRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicenseRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicense/Fault/Missi" +
            "ngParameterException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicense/Fault/Inval" +
            "idParameterException", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicense/Fault/DbExceptio" +
            "n", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.releaseCustomerLicenseResponse releaseCustomerLicense(Galbemex.Licensing.Client.LicensingService.releaseCustomerLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/releaseCustomerLicenseRespon" +
            "se")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.releaseCustomerLicenseResponse> releaseCustomerLicenseAsync(Galbemex.Licensing.Client.LicensingService.releaseCustomerLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicense/Fault/MissingParam" +
            "eterException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicense/Fault/Invalid" +
            "ParameterException", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicense/Fault/DbException" +
            "", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.validateLicenseResponse validateLicense(Galbemex.Licensing.Client.LicensingService.validateLicenseRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicenseRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/validateLicenseResponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.validateLicenseResponse> validateLicenseAsync(Galbemex.Licensing.Client.LicensingService.validateLicenseRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/retrieveApplicationInstanceRe" +
            "quest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/retrieveApplicationInstanceRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(OdpBusinessException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/retrieveApplicationInstanc" +
            "e/Fault/OdpBusinessException", Name="OdpBusinessException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.retrieveApplicationInstanceResponse retrieveApplicationInstance(Galbemex.Licensing.Client.LicensingService.retrieveApplicationInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/retrieveApplicationInstanceRe" +
            "quest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/retrieveApplicationInstanceRe" +
            "sponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.retrieveApplicationInstanceResponse> retrieveApplicationInstanceAsync(Galbemex.Licensing.Client.LicensingService.retrieveApplicationInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplicationR" +
            "equest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplicationR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplica" +
            "tion/Fault/MissingParameterException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplica" +
            "tion/Fault/InvalidParameterException", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplica" +
            "tion/Fault/DbException", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.activateLicenseApplicationResponse activateLicenseApplication(Galbemex.Licensing.Client.LicensingService.activateLicenseApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplicationR" +
            "equest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/activateLicenseApplicationR" +
            "esponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.activateLicenseApplicationResponse> activateLicenseApplicationAsync(Galbemex.Licensing.Client.LicensingService.activateLicenseApplicationRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/relocateApplicationInstanceR" +
            "equest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/relocateApplicationInstanceR" +
            "esponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        Galbemex.Licensing.Client.LicensingService.relocateApplicationInstanceResponse relocateApplicationInstance(Galbemex.Licensing.Client.LicensingService.relocateApplicationInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/relocateApplicationInstanceR" +
            "equest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/relocateApplicationInstanceR" +
            "esponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.relocateApplicationInstanceResponse> relocateApplicationInstanceAsync(Galbemex.Licensing.Client.LicensingService.relocateApplicationInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/importOrUpdateUsageCompanie" +
            "sRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/importOrUpdateUsageCompanie" +
            "sResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.importOrUpdateUsageCompaniesResponse importOrUpdateUsageCompanies(Galbemex.Licensing.Client.LicensingService.importOrUpdateUsageCompaniesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/importOrUpdateUsageCompanie" +
            "sRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/importOrUpdateUsageCompanie" +
            "sResponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.importOrUpdateUsageCompaniesResponse> importOrUpdateUsageCompaniesAsync(Galbemex.Licensing.Client.LicensingService.importOrUpdateUsageCompaniesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCacheRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCacheResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(MissingParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCache/Fault/MissingP" +
            "arameterException", Name="MissingParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(InvalidParameterException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCache/Fault/Inval" +
            "idParameterException", Name="InvalidParameterException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.FaultContractAttribute(typeof(DbException), Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCache/Fault/DbExceptio" +
            "n", Name="DbException", Namespace="com.galbemex.odp.webservices.exceptions")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(messageBase))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        Galbemex.Licensing.Client.LicensingService.updateLicenseCacheResponse updateLicenseCache(Galbemex.Licensing.Client.LicensingService.updateLicenseCacheRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCacheRequest", ReplyAction="com.galbemex.odp.webservices.licensing.secure/LicensingWS/updateLicenseCacheResponse")]
        System.Threading.Tasks.Task<Galbemex.Licensing.Client.LicensingService.updateLicenseCacheResponse> updateLicenseCacheAsync(Galbemex.Licensing.Client.LicensingService.updateLicenseCacheRequest request);
    }
}
