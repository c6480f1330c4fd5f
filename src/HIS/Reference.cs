namespace BookingPlatformService.HIS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="HIS.HISBookingPlatformServiceSoap")]
    public interface HISBookingPlatformServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/YYPTHL7Interface", ReplyAction="*")]
        BookingPlatformService.HIS.YYPTHL7InterfaceResponse YYPTHL7Interface(BookingPlatformService.HIS.YYPTHL7InterfaceRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class YYPTHL7InterfaceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="YYPTHL7Interface", Namespace="http://tempuri.org/", Order=0)]
        public BookingPlatformService.HIS.YYPTHL7InterfaceRequestBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class YYPTHL7InterfaceRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string hl7Message;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class YYPTHL7InterfaceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="YYPTHL7InterfaceResponse", Namespace="http://tempuri.org/", Order=0)]
        public BookingPlatformService.HIS.YYPTHL7InterfaceResponseBody Body;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class YYPTHL7InterfaceResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string YYPTHL7InterfaceResult;
    }
}
