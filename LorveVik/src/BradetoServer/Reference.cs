// Web-service proxy of the vendor's error-log service, which Application_Log.Send_Error_ToServer uses.
namespace LorveVik.BradetoServer {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    /// <remarks/>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebService2Soap", Namespace="http://tempuri.org/")]
    public partial class WebService2 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Ins_SoftwareErrorLogs", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Ins_SoftwareErrorLogs(string About, string OSHost, string StackTrace, string Message, string LogPath, string Reference, string UserId) {
            this.Invoke("Ins_SoftwareErrorLogs", new object[] {
                        About,
                        OSHost,
                        StackTrace,
                        Message,
                        LogPath,
                        Reference,
                        UserId});
        }
    }
}
