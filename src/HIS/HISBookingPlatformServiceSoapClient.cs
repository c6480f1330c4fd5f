namespace BookingPlatformService.HIS {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class HISBookingPlatformServiceSoapClient : System.ServiceModel.ClientBase<BookingPlatformService.HIS.HISBookingPlatformServiceSoap>, BookingPlatformService.HIS.HISBookingPlatformServiceSoap {
        public HISBookingPlatformServiceSoapClient() {
        }
        
        public HISBookingPlatformServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HISBookingPlatformServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HISBookingPlatformServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HISBookingPlatformServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        YYPTHL7InterfaceResponse BookingPlatformService.HIS.HISBookingPlatformServiceSoap.YYPTHL7Interface(YYPTHL7InterfaceRequest request) {
            return base.Channel.YYPTHL7Interface(request);
        }
        
        public string YYPTHL7Interface(string hl7Message) {
            YYPTHL7InterfaceRequest inValue = new YYPTHL7InterfaceRequest();
            inValue.Body = new YYPTHL7InterfaceRequestBody();
            inValue.Body.hl7Message = hl7Message;
            YYPTHL7InterfaceResponse retVal = ((BookingPlatformService.HIS.HISBookingPlatformServiceSoap)(this)).YYPTHL7Interface(inValue);
            return retVal.Body.YYPTHL7InterfaceResult;
        }
    }
}
