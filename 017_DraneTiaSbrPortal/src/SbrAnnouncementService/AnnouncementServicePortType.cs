namespace DraneTia.SbrPortal.SbrAnnouncementService {

    // The service contract and channel of the announcement service, in the form of the status and
    // upload services.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://impl.services.sbr.yob.tms.com", ConfigurationName="SbrAnnouncementService.AnnouncementServicePortType")]
    public interface AnnouncementServicePortType {

        [System.ServiceModel.OperationContractAttribute(Action="urn:getAnnouncements", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getAnnouncementsServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getAnnouncementsValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getAnnouncementsServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getAnnouncementsResponse getAnnouncements(getAnnouncementsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getAnnouncementsForMessageType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getAnnouncementsForMessageTypeServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getAnnouncementsForMessageTypeValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getAnnouncementsForMessageTypeServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getAnnouncementsForMessageTypeResponse getAnnouncementsForMessageType(getAnnouncementsForMessageTypeRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getAnnouncementsProcess", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getAnnouncementsProcessServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getAnnouncementsProcessValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getAnnouncementsProcessServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getAnnouncementsProcessResponse getAnnouncementsProcess(getAnnouncementsProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getNewAnnouncementsProcess", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getNewAnnouncementsProcessServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getNewAnnouncementsProcessValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getNewAnnouncementsProcessServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getNewAnnouncementsProcessResponse getNewAnnouncementsProcess(getNewAnnouncementsProcessRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getNewAnnouncements", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getNewAnnouncementsServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getNewAnnouncementsValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getNewAnnouncementsServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getNewAnnouncementsResponse getNewAnnouncements(getNewAnnouncementsRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="urn:getNewAnnouncementsForMessageType", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceFaultException), Action="urn:getNewAnnouncementsForMessageTypeServiceFaultException", Name="ServiceFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValidationFaultException), Action="urn:getNewAnnouncementsForMessageTypeValidationFaultException", Name="ValidationFaultException")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceUnavailableFaultException), Action="urn:getNewAnnouncementsForMessageTypeServiceUnavailableFaultException", Name="ServiceUnavailableFaultException")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Literal, SupportFaults=true)]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        getNewAnnouncementsForMessageTypeResponse getNewAnnouncementsForMessageType(getNewAnnouncementsForMessageTypeRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AnnouncementServicePortTypeChannel : AnnouncementServicePortType, System.ServiceModel.IClientChannel {
    }
}
