namespace Cap.Business.Components.NCIICWS {
    
    
    /// <summary>
    /// SOAP client of the NCIIC ID-card check service.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NciicServicesHttpBinding", Namespace="urn:NciicServices")]
    public class NciicServices : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public NciicServices() {
            this.Url = global::Cap.Business.Components.Properties.Settings.Default.Cap_Business_Components_NCIICWS_NciicServices;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="urn:NciicServices", ResponseNamespace="urn:NciicServices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string nciicCheck(string licence, string request) {
            object[] results = this.Invoke("nciicCheck", new object[] {
                        licence,
                        request});
            return ((string)(results[0]));
        }
    }
}
