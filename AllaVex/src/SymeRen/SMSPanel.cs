namespace AllaVex.SymeRen {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SMSPanelSoap", Namespace="SMSPanelWebService")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IncomingMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OutgoingMessage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContactGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class SMSPanel : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback FastSendOperationCompleted;
        
        private System.Threading.SendOrPostCallback FastSendWithHashedPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWithPatternOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWithHashedPassOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWithDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendAtSpecificTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendAtSpecificTimeWithDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendAtSpecificTimeWithDateArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendToPortOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendBinaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStatus_BlackListResendOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSocialStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCreditsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSocialCreditsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get100MessagesFromDateDelphiOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get100MessagesFromDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get100MessagesFromMessageIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMinimumRefrenceSentMessagesFromDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get100SentMessagesFromRefrenceOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get100SentMessagesFromDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLast100SentMessagesFromUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTariffForLineNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLineNumbersOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ContactGroup_ListOperationCompleted;
        
        private System.Threading.SendOrPostCallback Create_ContactGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Add_Contact_ToGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback Charge_AccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChargeStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback Create_SubAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback Delete_SendQueueSchaduleOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_AccountInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Charge_SubAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePassword_SubAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback Upload_FileOperationCompleted;
        
        private System.Threading.SendOrPostCallback Send_VoiceMessageOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public SMSPanel() {
            this.Url = global::AllaVex.Properties.Settings.Default.AllaVex_SymeRen_SMSPanel;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event FastSendCompletedEventHandler FastSendCompleted;
        
        public event FastSendWithHashedPassCompletedEventHandler FastSendWithHashedPassCompleted;
        
        public event SendWithPatternCompletedEventHandler SendWithPatternCompleted;
        
        public event SendCompletedEventHandler SendCompleted;
        
        public event SendWithHashedPassCompletedEventHandler SendWithHashedPassCompleted;
        
        public event SendWithDescriptionCompletedEventHandler SendWithDescriptionCompleted;
        
        public event SendAtSpecificTimeCompletedEventHandler SendAtSpecificTimeCompleted;
        
        public event SendAtSpecificTimeWithDescriptionCompletedEventHandler SendAtSpecificTimeWithDescriptionCompleted;
        
        public event SendAtSpecificTimeWithDateArrayCompletedEventHandler SendAtSpecificTimeWithDateArrayCompleted;
        
        public event SendToPortCompletedEventHandler SendToPortCompleted;
        
        public event SendBinaryCompletedEventHandler SendBinaryCompleted;
        
        public event GetStatusCompletedEventHandler GetStatusCompleted;
        
        public event GetStatus_BlackListResendCompletedEventHandler GetStatus_BlackListResendCompleted;
        
        public event GetSocialStatusCompletedEventHandler GetSocialStatusCompleted;
        
        public event GetCreditsCompletedEventHandler GetCreditsCompleted;
        
        public event GetSocialCreditsCompletedEventHandler GetSocialCreditsCompleted;
        
        public event Get100MessagesFromDateDelphiCompletedEventHandler Get100MessagesFromDateDelphiCompleted;
        
        public event Get100MessagesFromDateCompletedEventHandler Get100MessagesFromDateCompleted;
        
        public event Get100MessagesFromMessageIdCompletedEventHandler Get100MessagesFromMessageIdCompleted;
        
        public event GetMinimumRefrenceSentMessagesFromDateCompletedEventHandler GetMinimumRefrenceSentMessagesFromDateCompleted;
        
        public event Get100SentMessagesFromRefrenceCompletedEventHandler Get100SentMessagesFromRefrenceCompleted;
        
        public event Get100SentMessagesFromDateCompletedEventHandler Get100SentMessagesFromDateCompleted;
        
        public event GetLast100SentMessagesFromUserCompletedEventHandler GetLast100SentMessagesFromUserCompleted;
        
        public event GetTariffForLineNumberCompletedEventHandler GetTariffForLineNumberCompleted;
        
        public event GetLineNumbersCompletedEventHandler GetLineNumbersCompleted;
        
        public event Get_ContactGroup_ListCompletedEventHandler Get_ContactGroup_ListCompleted;
        
        public event Create_ContactGroupCompletedEventHandler Create_ContactGroupCompleted;
        
        public event Add_Contact_ToGroupCompletedEventHandler Add_Contact_ToGroupCompleted;
        
        public event Charge_AccountCompletedEventHandler Charge_AccountCompleted;
        
        public event GetChargeStatusCompletedEventHandler GetChargeStatusCompleted;
        
        public event Create_SubAccountCompletedEventHandler Create_SubAccountCompleted;
        
        public event Delete_SendQueueSchaduleCompletedEventHandler Delete_SendQueueSchaduleCompleted;
        
        public event Get_AccountInfoCompletedEventHandler Get_AccountInfoCompleted;
        
        public event Charge_SubAccountCompletedEventHandler Charge_SubAccountCompleted;
        
        public event ChangePassword_SubAccountCompletedEventHandler ChangePassword_SubAccountCompleted;
        
        public event Upload_FileCompletedEventHandler Upload_FileCompleted;
        
        public event Send_VoiceMessageCompletedEventHandler Send_VoiceMessageCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/FastSend", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string FastSend(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long Refrence) {
            object[] results = this.Invoke("FastSend", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        Message,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Refrence = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void FastSendAsync(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.FastSendAsync(Username, Password, LineNumber, Mobile, Message, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void FastSendAsync(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.FastSendOperationCompleted == null)) {
                this.FastSendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFastSendOperationCompleted);
            }
            this.InvokeAsync("FastSend", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        Message,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.FastSendOperationCompleted, userState);
        }
        
        private void OnFastSendOperationCompleted(object arg) {
            if ((this.FastSendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FastSendCompleted(this, new FastSendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/FastSendWithHashedPass", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string FastSendWithHashedPass(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long Refrence) {
            object[] results = this.Invoke("FastSendWithHashedPass", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        Message,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Refrence = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void FastSendWithHashedPassAsync(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.FastSendWithHashedPassAsync(Username, Password, LineNumber, Mobile, Message, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void FastSendWithHashedPassAsync(string Username, string Password, string LineNumber, string Mobile, string Message, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.FastSendWithHashedPassOperationCompleted == null)) {
                this.FastSendWithHashedPassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFastSendWithHashedPassOperationCompleted);
            }
            this.InvokeAsync("FastSendWithHashedPass", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        Message,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.FastSendWithHashedPassOperationCompleted, userState);
        }
        
        private void OnFastSendWithHashedPassOperationCompleted(object arg) {
            if ((this.FastSendWithHashedPassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FastSendWithHashedPassCompleted(this, new FastSendWithHashedPassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendWithPattern", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendWithPattern(string Username, string Password, string LineNumber, string Mobile, int PatternCode, PatternVariables[] Variables, out long Refrence) {
            object[] results = this.Invoke("SendWithPattern", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        PatternCode,
                        Variables});
            Refrence = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendWithPatternAsync(string Username, string Password, string LineNumber, string Mobile, int PatternCode, PatternVariables[] Variables) {
            this.SendWithPatternAsync(Username, Password, LineNumber, Mobile, PatternCode, Variables, null);
        }
        
        public void SendWithPatternAsync(string Username, string Password, string LineNumber, string Mobile, int PatternCode, PatternVariables[] Variables, object userState) {
            if ((this.SendWithPatternOperationCompleted == null)) {
                this.SendWithPatternOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWithPatternOperationCompleted);
            }
            this.InvokeAsync("SendWithPattern", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobile,
                        PatternCode,
                        Variables}, this.SendWithPatternOperationCompleted, userState);
        }
        
        private void OnSendWithPatternOperationCompleted(object arg) {
            if ((this.SendWithPatternCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWithPatternCompleted(this, new SendWithPatternCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Send", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Send(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long[] Results) {
            object[] results = this.Invoke("Send", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.SendAsync(Username, Password, LineNumber, Mobiles, Messages, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void SendAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.SendOperationCompleted == null)) {
                this.SendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendOperationCompleted);
            }
            this.InvokeAsync("Send", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.SendOperationCompleted, userState);
        }
        
        private void OnSendOperationCompleted(object arg) {
            if ((this.SendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendCompleted(this, new SendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendWithHashedPass", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendWithHashedPass(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long[] Results) {
            object[] results = this.Invoke("SendWithHashedPass", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendWithHashedPassAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.SendWithHashedPassAsync(Username, Password, LineNumber, Mobiles, Messages, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void SendWithHashedPassAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.SendWithHashedPassOperationCompleted == null)) {
                this.SendWithHashedPassOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWithHashedPassOperationCompleted);
            }
            this.InvokeAsync("SendWithHashedPass", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.SendWithHashedPassOperationCompleted, userState);
        }
        
        private void OnSendWithHashedPassOperationCompleted(object arg) {
            if ((this.SendWithHashedPassCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWithHashedPassCompleted(this, new SendWithHashedPassCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendWithDescription", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendWithDescription(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description, out long[] Results) {
            object[] results = this.Invoke("SendWithDescription", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName,
                        Description});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendWithDescriptionAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description) {
            this.SendWithDescriptionAsync(Username, Password, LineNumber, Mobiles, Messages, FlashSend, WapPushSend, SendWithBusinessName, Description, null);
        }
        
        public void SendWithDescriptionAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description, object userState) {
            if ((this.SendWithDescriptionOperationCompleted == null)) {
                this.SendWithDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWithDescriptionOperationCompleted);
            }
            this.InvokeAsync("SendWithDescription", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName,
                        Description}, this.SendWithDescriptionOperationCompleted, userState);
        }
        
        private void OnSendWithDescriptionOperationCompleted(object arg) {
            if ((this.SendWithDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWithDescriptionCompleted(this, new SendWithDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendAtSpecificTime", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendAtSpecificTime(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long[] Results) {
            object[] results = this.Invoke("SendAtSpecificTime", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendAtSpecificTimeAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.SendAtSpecificTimeAsync(Username, Password, LineNumber, Mobiles, Messages, SendDate, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void SendAtSpecificTimeAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.SendAtSpecificTimeOperationCompleted == null)) {
                this.SendAtSpecificTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendAtSpecificTimeOperationCompleted);
            }
            this.InvokeAsync("SendAtSpecificTime", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.SendAtSpecificTimeOperationCompleted, userState);
        }
        
        private void OnSendAtSpecificTimeOperationCompleted(object arg) {
            if ((this.SendAtSpecificTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendAtSpecificTimeCompleted(this, new SendAtSpecificTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendAtSpecificTimeWithDescription", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendAtSpecificTimeWithDescription(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description, out long[] Results) {
            object[] results = this.Invoke("SendAtSpecificTimeWithDescription", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName,
                        Description});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendAtSpecificTimeWithDescriptionAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description) {
            this.SendAtSpecificTimeWithDescriptionAsync(Username, Password, LineNumber, Mobiles, Messages, SendDate, FlashSend, WapPushSend, SendWithBusinessName, Description, null);
        }
        
        public void SendAtSpecificTimeWithDescriptionAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime SendDate, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, string Description, object userState) {
            if ((this.SendAtSpecificTimeWithDescriptionOperationCompleted == null)) {
                this.SendAtSpecificTimeWithDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendAtSpecificTimeWithDescriptionOperationCompleted);
            }
            this.InvokeAsync("SendAtSpecificTimeWithDescription", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName,
                        Description}, this.SendAtSpecificTimeWithDescriptionOperationCompleted, userState);
        }
        
        private void OnSendAtSpecificTimeWithDescriptionOperationCompleted(object arg) {
            if ((this.SendAtSpecificTimeWithDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendAtSpecificTimeWithDescriptionCompleted(this, new SendAtSpecificTimeWithDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendAtSpecificTimeWithDateArray", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendAtSpecificTimeWithDateArray(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime[] SendDate, string[] description, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, out long[] Results) {
            object[] results = this.Invoke("SendAtSpecificTimeWithDateArray", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        description,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendAtSpecificTimeWithDateArrayAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime[] SendDate, string[] description, bool FlashSend, bool WapPushSend, bool SendWithBusinessName) {
            this.SendAtSpecificTimeWithDateArrayAsync(Username, Password, LineNumber, Mobiles, Messages, SendDate, description, FlashSend, WapPushSend, SendWithBusinessName, null);
        }
        
        public void SendAtSpecificTimeWithDateArrayAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, System.DateTime[] SendDate, string[] description, bool FlashSend, bool WapPushSend, bool SendWithBusinessName, object userState) {
            if ((this.SendAtSpecificTimeWithDateArrayOperationCompleted == null)) {
                this.SendAtSpecificTimeWithDateArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendAtSpecificTimeWithDateArrayOperationCompleted);
            }
            this.InvokeAsync("SendAtSpecificTimeWithDateArray", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SendDate,
                        description,
                        FlashSend,
                        WapPushSend,
                        SendWithBusinessName}, this.SendAtSpecificTimeWithDateArrayOperationCompleted, userState);
        }
        
        private void OnSendAtSpecificTimeWithDateArrayOperationCompleted(object arg) {
            if ((this.SendAtSpecificTimeWithDateArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendAtSpecificTimeWithDateArrayCompleted(this, new SendAtSpecificTimeWithDateArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendToPort", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendToPort(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, int[] SourcePorts, int[] DestinationPorts, out long[] Results) {
            object[] results = this.Invoke("SendToPort", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SourcePorts,
                        DestinationPorts});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendToPortAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, int[] SourcePorts, int[] DestinationPorts) {
            this.SendToPortAsync(Username, Password, LineNumber, Mobiles, Messages, SourcePorts, DestinationPorts, null);
        }
        
        public void SendToPortAsync(string Username, string Password, string LineNumber, string[] Mobiles, string[] Messages, int[] SourcePorts, int[] DestinationPorts, object userState) {
            if ((this.SendToPortOperationCompleted == null)) {
                this.SendToPortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendToPortOperationCompleted);
            }
            this.InvokeAsync("SendToPort", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SourcePorts,
                        DestinationPorts}, this.SendToPortOperationCompleted, userState);
        }
        
        private void OnSendToPortOperationCompleted(object arg) {
            if ((this.SendToPortCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendToPortCompleted(this, new SendToPortCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/SendBinary", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SendBinary(string Username, string Password, string LineNumber, string[] Mobiles, byte[][] Messages, int[] SourcePorts, int[] DestinationPorts, out long[] Results) {
            object[] results = this.Invoke("SendBinary", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SourcePorts,
                        DestinationPorts});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void SendBinaryAsync(string Username, string Password, string LineNumber, string[] Mobiles, byte[][] Messages, int[] SourcePorts, int[] DestinationPorts) {
            this.SendBinaryAsync(Username, Password, LineNumber, Mobiles, Messages, SourcePorts, DestinationPorts, null);
        }
        
        public void SendBinaryAsync(string Username, string Password, string LineNumber, string[] Mobiles, byte[][] Messages, int[] SourcePorts, int[] DestinationPorts, object userState) {
            if ((this.SendBinaryOperationCompleted == null)) {
                this.SendBinaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendBinaryOperationCompleted);
            }
            this.InvokeAsync("SendBinary", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Mobiles,
                        Messages,
                        SourcePorts,
                        DestinationPorts}, this.SendBinaryOperationCompleted, userState);
        }
        
        private void OnSendBinaryOperationCompleted(object arg) {
            if ((this.SendBinaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendBinaryCompleted(this, new SendBinaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetStatus", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStatus(string Username, string Password, long[] MessagesRefrence, out int[] Results) {
            object[] results = this.Invoke("GetStatus", new object[] {
                        Username,
                        Password,
                        MessagesRefrence});
            Results = ((int[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetStatusAsync(string Username, string Password, long[] MessagesRefrence) {
            this.GetStatusAsync(Username, Password, MessagesRefrence, null);
        }
        
        public void GetStatusAsync(string Username, string Password, long[] MessagesRefrence, object userState) {
            if ((this.GetStatusOperationCompleted == null)) {
                this.GetStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatusOperationCompleted);
            }
            this.InvokeAsync("GetStatus", new object[] {
                        Username,
                        Password,
                        MessagesRefrence}, this.GetStatusOperationCompleted, userState);
        }
        
        private void OnGetStatusOperationCompleted(object arg) {
            if ((this.GetStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatusCompleted(this, new GetStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetStatus_BlackListResend", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetStatus_BlackListResend(string Username, string Password, long MessageRefrence, out int Staus) {
            object[] results = this.Invoke("GetStatus_BlackListResend", new object[] {
                        Username,
                        Password,
                        MessageRefrence});
            Staus = ((int)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetStatus_BlackListResendAsync(string Username, string Password, long MessageRefrence) {
            this.GetStatus_BlackListResendAsync(Username, Password, MessageRefrence, null);
        }
        
        public void GetStatus_BlackListResendAsync(string Username, string Password, long MessageRefrence, object userState) {
            if ((this.GetStatus_BlackListResendOperationCompleted == null)) {
                this.GetStatus_BlackListResendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStatus_BlackListResendOperationCompleted);
            }
            this.InvokeAsync("GetStatus_BlackListResend", new object[] {
                        Username,
                        Password,
                        MessageRefrence}, this.GetStatus_BlackListResendOperationCompleted, userState);
        }
        
        private void OnGetStatus_BlackListResendOperationCompleted(object arg) {
            if ((this.GetStatus_BlackListResendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetStatus_BlackListResendCompleted(this, new GetStatus_BlackListResendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetSocialStatus", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSocialStatus(string Username, string Password, long[] MessagesRefrence, out int[] Results) {
            object[] results = this.Invoke("GetSocialStatus", new object[] {
                        Username,
                        Password,
                        MessagesRefrence});
            Results = ((int[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetSocialStatusAsync(string Username, string Password, long[] MessagesRefrence) {
            this.GetSocialStatusAsync(Username, Password, MessagesRefrence, null);
        }
        
        public void GetSocialStatusAsync(string Username, string Password, long[] MessagesRefrence, object userState) {
            if ((this.GetSocialStatusOperationCompleted == null)) {
                this.GetSocialStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSocialStatusOperationCompleted);
            }
            this.InvokeAsync("GetSocialStatus", new object[] {
                        Username,
                        Password,
                        MessagesRefrence}, this.GetSocialStatusOperationCompleted, userState);
        }
        
        private void OnGetSocialStatusOperationCompleted(object arg) {
            if ((this.GetSocialStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSocialStatusCompleted(this, new GetSocialStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetCredits", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetCredits(string Username, string Password, out long Results) {
            object[] results = this.Invoke("GetCredits", new object[] {
                        Username,
                        Password});
            Results = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetCreditsAsync(string Username, string Password) {
            this.GetCreditsAsync(Username, Password, null);
        }
        
        public void GetCreditsAsync(string Username, string Password, object userState) {
            if ((this.GetCreditsOperationCompleted == null)) {
                this.GetCreditsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCreditsOperationCompleted);
            }
            this.InvokeAsync("GetCredits", new object[] {
                        Username,
                        Password}, this.GetCreditsOperationCompleted, userState);
        }
        
        private void OnGetCreditsOperationCompleted(object arg) {
            if ((this.GetCreditsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCreditsCompleted(this, new GetCreditsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetSocialCredits", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetSocialCredits(string Username, string Password, out long Results) {
            object[] results = this.Invoke("GetSocialCredits", new object[] {
                        Username,
                        Password});
            Results = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetSocialCreditsAsync(string Username, string Password) {
            this.GetSocialCreditsAsync(Username, Password, null);
        }
        
        public void GetSocialCreditsAsync(string Username, string Password, object userState) {
            if ((this.GetSocialCreditsOperationCompleted == null)) {
                this.GetSocialCreditsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSocialCreditsOperationCompleted);
            }
            this.InvokeAsync("GetSocialCredits", new object[] {
                        Username,
                        Password}, this.GetSocialCreditsOperationCompleted, userState);
        }
        
        private void OnGetSocialCreditsOperationCompleted(object arg) {
            if ((this.GetSocialCreditsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSocialCreditsCompleted(this, new GetSocialCreditsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get100MessagesFromDateDelphi", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get100MessagesFromDateDelphi(string Username, string Password, string LineNumber, System.DateTime Date, out string[] sendNumber, out string[] Lines, out string[] MessagesArray, out string[] dateArray) {
            object[] results = this.Invoke("Get100MessagesFromDateDelphi", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date});
            sendNumber = ((string[])(results[1]));
            Lines = ((string[])(results[2]));
            MessagesArray = ((string[])(results[3]));
            dateArray = ((string[])(results[4]));
            return ((string)(results[0]));
        }
        
        public void Get100MessagesFromDateDelphiAsync(string Username, string Password, string LineNumber, System.DateTime Date) {
            this.Get100MessagesFromDateDelphiAsync(Username, Password, LineNumber, Date, null);
        }
        
        public void Get100MessagesFromDateDelphiAsync(string Username, string Password, string LineNumber, System.DateTime Date, object userState) {
            if ((this.Get100MessagesFromDateDelphiOperationCompleted == null)) {
                this.Get100MessagesFromDateDelphiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet100MessagesFromDateDelphiOperationCompleted);
            }
            this.InvokeAsync("Get100MessagesFromDateDelphi", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date}, this.Get100MessagesFromDateDelphiOperationCompleted, userState);
        }
        
        private void OnGet100MessagesFromDateDelphiOperationCompleted(object arg) {
            if ((this.Get100MessagesFromDateDelphiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get100MessagesFromDateDelphiCompleted(this, new Get100MessagesFromDateDelphiCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get100MessagesFromDate", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get100MessagesFromDate(string Username, string Password, string LineNumber, System.DateTime Date, out object[] Messages) {
            object[] results = this.Invoke("Get100MessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date});
            Messages = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Get100MessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date) {
            this.Get100MessagesFromDateAsync(Username, Password, LineNumber, Date, null);
        }
        
        public void Get100MessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date, object userState) {
            if ((this.Get100MessagesFromDateOperationCompleted == null)) {
                this.Get100MessagesFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet100MessagesFromDateOperationCompleted);
            }
            this.InvokeAsync("Get100MessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date}, this.Get100MessagesFromDateOperationCompleted, userState);
        }
        
        private void OnGet100MessagesFromDateOperationCompleted(object arg) {
            if ((this.Get100MessagesFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get100MessagesFromDateCompleted(this, new Get100MessagesFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get100MessagesFromMessageId", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get100MessagesFromMessageId(string Username, string Password, string LineNumber, long MessageId, out object[] Messages) {
            object[] results = this.Invoke("Get100MessagesFromMessageId", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        MessageId});
            Messages = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Get100MessagesFromMessageIdAsync(string Username, string Password, string LineNumber, long MessageId) {
            this.Get100MessagesFromMessageIdAsync(Username, Password, LineNumber, MessageId, null);
        }
        
        public void Get100MessagesFromMessageIdAsync(string Username, string Password, string LineNumber, long MessageId, object userState) {
            if ((this.Get100MessagesFromMessageIdOperationCompleted == null)) {
                this.Get100MessagesFromMessageIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet100MessagesFromMessageIdOperationCompleted);
            }
            this.InvokeAsync("Get100MessagesFromMessageId", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        MessageId}, this.Get100MessagesFromMessageIdOperationCompleted, userState);
        }
        
        private void OnGet100MessagesFromMessageIdOperationCompleted(object arg) {
            if ((this.Get100MessagesFromMessageIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get100MessagesFromMessageIdCompleted(this, new Get100MessagesFromMessageIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetMinimumRefrenceSentMessagesFromDate", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMinimumRefrenceSentMessagesFromDate(string Username, string Password, string LineNumber, System.DateTime Date, out long Refrence) {
            object[] results = this.Invoke("GetMinimumRefrenceSentMessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date});
            Refrence = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetMinimumRefrenceSentMessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date) {
            this.GetMinimumRefrenceSentMessagesFromDateAsync(Username, Password, LineNumber, Date, null);
        }
        
        public void GetMinimumRefrenceSentMessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date, object userState) {
            if ((this.GetMinimumRefrenceSentMessagesFromDateOperationCompleted == null)) {
                this.GetMinimumRefrenceSentMessagesFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinimumRefrenceSentMessagesFromDateOperationCompleted);
            }
            this.InvokeAsync("GetMinimumRefrenceSentMessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date}, this.GetMinimumRefrenceSentMessagesFromDateOperationCompleted, userState);
        }
        
        private void OnGetMinimumRefrenceSentMessagesFromDateOperationCompleted(object arg) {
            if ((this.GetMinimumRefrenceSentMessagesFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinimumRefrenceSentMessagesFromDateCompleted(this, new GetMinimumRefrenceSentMessagesFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get100SentMessagesFromRefrence", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get100SentMessagesFromRefrence(string Username, string Password, string LineNumber, long Refrence, out object[] Messages) {
            object[] results = this.Invoke("Get100SentMessagesFromRefrence", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Refrence});
            Messages = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Get100SentMessagesFromRefrenceAsync(string Username, string Password, string LineNumber, long Refrence) {
            this.Get100SentMessagesFromRefrenceAsync(Username, Password, LineNumber, Refrence, null);
        }
        
        public void Get100SentMessagesFromRefrenceAsync(string Username, string Password, string LineNumber, long Refrence, object userState) {
            if ((this.Get100SentMessagesFromRefrenceOperationCompleted == null)) {
                this.Get100SentMessagesFromRefrenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet100SentMessagesFromRefrenceOperationCompleted);
            }
            this.InvokeAsync("Get100SentMessagesFromRefrence", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Refrence}, this.Get100SentMessagesFromRefrenceOperationCompleted, userState);
        }
        
        private void OnGet100SentMessagesFromRefrenceOperationCompleted(object arg) {
            if ((this.Get100SentMessagesFromRefrenceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get100SentMessagesFromRefrenceCompleted(this, new Get100SentMessagesFromRefrenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get100SentMessagesFromDate", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get100SentMessagesFromDate(string Username, string Password, string LineNumber, System.DateTime Date, out object[] Messages) {
            object[] results = this.Invoke("Get100SentMessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date});
            Messages = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Get100SentMessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date) {
            this.Get100SentMessagesFromDateAsync(Username, Password, LineNumber, Date, null);
        }
        
        public void Get100SentMessagesFromDateAsync(string Username, string Password, string LineNumber, System.DateTime Date, object userState) {
            if ((this.Get100SentMessagesFromDateOperationCompleted == null)) {
                this.Get100SentMessagesFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet100SentMessagesFromDateOperationCompleted);
            }
            this.InvokeAsync("Get100SentMessagesFromDate", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Date}, this.Get100SentMessagesFromDateOperationCompleted, userState);
        }
        
        private void OnGet100SentMessagesFromDateOperationCompleted(object arg) {
            if ((this.Get100SentMessagesFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get100SentMessagesFromDateCompleted(this, new Get100SentMessagesFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetLast100SentMessagesFromUser", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLast100SentMessagesFromUser(string Username, string Password, string Mobile, out object[] Messages) {
            object[] results = this.Invoke("GetLast100SentMessagesFromUser", new object[] {
                        Username,
                        Password,
                        Mobile});
            Messages = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetLast100SentMessagesFromUserAsync(string Username, string Password, string Mobile) {
            this.GetLast100SentMessagesFromUserAsync(Username, Password, Mobile, null);
        }
        
        public void GetLast100SentMessagesFromUserAsync(string Username, string Password, string Mobile, object userState) {
            if ((this.GetLast100SentMessagesFromUserOperationCompleted == null)) {
                this.GetLast100SentMessagesFromUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLast100SentMessagesFromUserOperationCompleted);
            }
            this.InvokeAsync("GetLast100SentMessagesFromUser", new object[] {
                        Username,
                        Password,
                        Mobile}, this.GetLast100SentMessagesFromUserOperationCompleted, userState);
        }
        
        private void OnGetLast100SentMessagesFromUserOperationCompleted(object arg) {
            if ((this.GetLast100SentMessagesFromUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLast100SentMessagesFromUserCompleted(this, new GetLast100SentMessagesFromUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetTariffForLineNumber", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTariffForLineNumber(string Username, string Password, string LineNumber, out int TariffEn, out int TariffFa, out int TariffReceive) {
            object[] results = this.Invoke("GetTariffForLineNumber", new object[] {
                        Username,
                        Password,
                        LineNumber});
            TariffEn = ((int)(results[1]));
            TariffFa = ((int)(results[2]));
            TariffReceive = ((int)(results[3]));
            return ((string)(results[0]));
        }
        
        public void GetTariffForLineNumberAsync(string Username, string Password, string LineNumber) {
            this.GetTariffForLineNumberAsync(Username, Password, LineNumber, null);
        }
        
        public void GetTariffForLineNumberAsync(string Username, string Password, string LineNumber, object userState) {
            if ((this.GetTariffForLineNumberOperationCompleted == null)) {
                this.GetTariffForLineNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTariffForLineNumberOperationCompleted);
            }
            this.InvokeAsync("GetTariffForLineNumber", new object[] {
                        Username,
                        Password,
                        LineNumber}, this.GetTariffForLineNumberOperationCompleted, userState);
        }
        
        private void OnGetTariffForLineNumberOperationCompleted(object arg) {
            if ((this.GetTariffForLineNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTariffForLineNumberCompleted(this, new GetTariffForLineNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetLineNumbers", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLineNumbers(string Username, string Password, out string[] LineNumbers, out int[] TariffEn, out int[] TariffFa, out int[] TariffReceive) {
            object[] results = this.Invoke("GetLineNumbers", new object[] {
                        Username,
                        Password});
            LineNumbers = ((string[])(results[1]));
            TariffEn = ((int[])(results[2]));
            TariffFa = ((int[])(results[3]));
            TariffReceive = ((int[])(results[4]));
            return ((string)(results[0]));
        }
        
        public void GetLineNumbersAsync(string Username, string Password) {
            this.GetLineNumbersAsync(Username, Password, null);
        }
        
        public void GetLineNumbersAsync(string Username, string Password, object userState) {
            if ((this.GetLineNumbersOperationCompleted == null)) {
                this.GetLineNumbersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLineNumbersOperationCompleted);
            }
            this.InvokeAsync("GetLineNumbers", new object[] {
                        Username,
                        Password}, this.GetLineNumbersOperationCompleted, userState);
        }
        
        private void OnGetLineNumbersOperationCompleted(object arg) {
            if ((this.GetLineNumbersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLineNumbersCompleted(this, new GetLineNumbersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get_ContactGroup_List", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Get_ContactGroup_List(string Username, string Password, out object[] GroupList) {
            object[] results = this.Invoke("Get_ContactGroup_List", new object[] {
                        Username,
                        Password});
            GroupList = ((object[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Get_ContactGroup_ListAsync(string Username, string Password) {
            this.Get_ContactGroup_ListAsync(Username, Password, null);
        }
        
        public void Get_ContactGroup_ListAsync(string Username, string Password, object userState) {
            if ((this.Get_ContactGroup_ListOperationCompleted == null)) {
                this.Get_ContactGroup_ListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ContactGroup_ListOperationCompleted);
            }
            this.InvokeAsync("Get_ContactGroup_List", new object[] {
                        Username,
                        Password}, this.Get_ContactGroup_ListOperationCompleted, userState);
        }
        
        private void OnGet_ContactGroup_ListOperationCompleted(object arg) {
            if ((this.Get_ContactGroup_ListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ContactGroup_ListCompleted(this, new Get_ContactGroup_ListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Create_ContactGroup", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Create_ContactGroup(string Username, string Password, string Name, string LineNumber, string WelcomeMessage, string Description) {
            object[] results = this.Invoke("Create_ContactGroup", new object[] {
                        Username,
                        Password,
                        Name,
                        LineNumber,
                        WelcomeMessage,
                        Description});
            return ((string)(results[0]));
        }
        
        public void Create_ContactGroupAsync(string Username, string Password, string Name, string LineNumber, string WelcomeMessage, string Description) {
            this.Create_ContactGroupAsync(Username, Password, Name, LineNumber, WelcomeMessage, Description, null);
        }
        
        public void Create_ContactGroupAsync(string Username, string Password, string Name, string LineNumber, string WelcomeMessage, string Description, object userState) {
            if ((this.Create_ContactGroupOperationCompleted == null)) {
                this.Create_ContactGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreate_ContactGroupOperationCompleted);
            }
            this.InvokeAsync("Create_ContactGroup", new object[] {
                        Username,
                        Password,
                        Name,
                        LineNumber,
                        WelcomeMessage,
                        Description}, this.Create_ContactGroupOperationCompleted, userState);
        }
        
        private void OnCreate_ContactGroupOperationCompleted(object arg) {
            if ((this.Create_ContactGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Create_ContactGroupCompleted(this, new Create_ContactGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Add_Contact_ToGroup", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Add_Contact_ToGroup(string Username, string Password, long ContactGroupID, string Name, string Family, string Company, string Mobile, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> BirthDay, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] System.Nullable<System.DateTime> AnniversaryDay, string Address, string Email, string Description, bool SendWelcomMessage) {
            object[] results = this.Invoke("Add_Contact_ToGroup", new object[] {
                        Username,
                        Password,
                        ContactGroupID,
                        Name,
                        Family,
                        Company,
                        Mobile,
                        BirthDay,
                        AnniversaryDay,
                        Address,
                        Email,
                        Description,
                        SendWelcomMessage});
            return ((string)(results[0]));
        }
        
        public void Add_Contact_ToGroupAsync(string Username, string Password, long ContactGroupID, string Name, string Family, string Company, string Mobile, System.Nullable<System.DateTime> BirthDay, System.Nullable<System.DateTime> AnniversaryDay, string Address, string Email, string Description, bool SendWelcomMessage) {
            this.Add_Contact_ToGroupAsync(Username, Password, ContactGroupID, Name, Family, Company, Mobile, BirthDay, AnniversaryDay, Address, Email, Description, SendWelcomMessage, null);
        }
        
        public void Add_Contact_ToGroupAsync(string Username, string Password, long ContactGroupID, string Name, string Family, string Company, string Mobile, System.Nullable<System.DateTime> BirthDay, System.Nullable<System.DateTime> AnniversaryDay, string Address, string Email, string Description, bool SendWelcomMessage, object userState) {
            if ((this.Add_Contact_ToGroupOperationCompleted == null)) {
                this.Add_Contact_ToGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAdd_Contact_ToGroupOperationCompleted);
            }
            this.InvokeAsync("Add_Contact_ToGroup", new object[] {
                        Username,
                        Password,
                        ContactGroupID,
                        Name,
                        Family,
                        Company,
                        Mobile,
                        BirthDay,
                        AnniversaryDay,
                        Address,
                        Email,
                        Description,
                        SendWelcomMessage}, this.Add_Contact_ToGroupOperationCompleted, userState);
        }
        
        private void OnAdd_Contact_ToGroupOperationCompleted(object arg) {
            if ((this.Add_Contact_ToGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Add_Contact_ToGroupCompleted(this, new Add_Contact_ToGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Charge_Account", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Charge_Account(string Username, string Password, long Amount, string BackUrl, out string BankUrl, out long Refrence) {
            object[] results = this.Invoke("Charge_Account", new object[] {
                        Username,
                        Password,
                        Amount,
                        BackUrl});
            BankUrl = ((string)(results[1]));
            Refrence = ((long)(results[2]));
            return ((string)(results[0]));
        }
        
        public void Charge_AccountAsync(string Username, string Password, long Amount, string BackUrl) {
            this.Charge_AccountAsync(Username, Password, Amount, BackUrl, null);
        }
        
        public void Charge_AccountAsync(string Username, string Password, long Amount, string BackUrl, object userState) {
            if ((this.Charge_AccountOperationCompleted == null)) {
                this.Charge_AccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCharge_AccountOperationCompleted);
            }
            this.InvokeAsync("Charge_Account", new object[] {
                        Username,
                        Password,
                        Amount,
                        BackUrl}, this.Charge_AccountOperationCompleted, userState);
        }
        
        private void OnCharge_AccountOperationCompleted(object arg) {
            if ((this.Charge_AccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Charge_AccountCompleted(this, new Charge_AccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/GetChargeStatus", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetChargeStatus(string Username, string Password, long ChargeRefrence, out int Status) {
            object[] results = this.Invoke("GetChargeStatus", new object[] {
                        Username,
                        Password,
                        ChargeRefrence});
            Status = ((int)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetChargeStatusAsync(string Username, string Password, long ChargeRefrence) {
            this.GetChargeStatusAsync(Username, Password, ChargeRefrence, null);
        }
        
        public void GetChargeStatusAsync(string Username, string Password, long ChargeRefrence, object userState) {
            if ((this.GetChargeStatusOperationCompleted == null)) {
                this.GetChargeStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetChargeStatusOperationCompleted);
            }
            this.InvokeAsync("GetChargeStatus", new object[] {
                        Username,
                        Password,
                        ChargeRefrence}, this.GetChargeStatusOperationCompleted, userState);
        }
        
        private void OnGetChargeStatusOperationCompleted(object arg) {
            if ((this.GetChargeStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetChargeStatusCompleted(this, new GetChargeStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Create_SubAccount", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Create_SubAccount(string Username, string Password, string LineNumber, string SubAccount_UserName, string SubAccount_Password, long Balance, System.DateTime ExpireDate, string Code, string Description, string Mobile, out long SubAccountId) {
            object[] results = this.Invoke("Create_SubAccount", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        SubAccount_UserName,
                        SubAccount_Password,
                        Balance,
                        ExpireDate,
                        Code,
                        Description,
                        Mobile});
            SubAccountId = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void Create_SubAccountAsync(string Username, string Password, string LineNumber, string SubAccount_UserName, string SubAccount_Password, long Balance, System.DateTime ExpireDate, string Code, string Description, string Mobile) {
            this.Create_SubAccountAsync(Username, Password, LineNumber, SubAccount_UserName, SubAccount_Password, Balance, ExpireDate, Code, Description, Mobile, null);
        }
        
        public void Create_SubAccountAsync(string Username, string Password, string LineNumber, string SubAccount_UserName, string SubAccount_Password, long Balance, System.DateTime ExpireDate, string Code, string Description, string Mobile, object userState) {
            if ((this.Create_SubAccountOperationCompleted == null)) {
                this.Create_SubAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreate_SubAccountOperationCompleted);
            }
            this.InvokeAsync("Create_SubAccount", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        SubAccount_UserName,
                        SubAccount_Password,
                        Balance,
                        ExpireDate,
                        Code,
                        Description,
                        Mobile}, this.Create_SubAccountOperationCompleted, userState);
        }
        
        private void OnCreate_SubAccountOperationCompleted(object arg) {
            if ((this.Create_SubAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Create_SubAccountCompleted(this, new Create_SubAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Delete_SendQueueSchadule", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Delete_SendQueueSchadule(string Username, string Password, long MessageId) {
            object[] results = this.Invoke("Delete_SendQueueSchadule", new object[] {
                        Username,
                        Password,
                        MessageId});
            return ((string)(results[0]));
        }
        
        public void Delete_SendQueueSchaduleAsync(string Username, string Password, long MessageId) {
            this.Delete_SendQueueSchaduleAsync(Username, Password, MessageId, null);
        }
        
        public void Delete_SendQueueSchaduleAsync(string Username, string Password, long MessageId, object userState) {
            if ((this.Delete_SendQueueSchaduleOperationCompleted == null)) {
                this.Delete_SendQueueSchaduleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDelete_SendQueueSchaduleOperationCompleted);
            }
            this.InvokeAsync("Delete_SendQueueSchadule", new object[] {
                        Username,
                        Password,
                        MessageId}, this.Delete_SendQueueSchaduleOperationCompleted, userState);
        }
        
        private void OnDelete_SendQueueSchaduleOperationCompleted(object arg) {
            if ((this.Delete_SendQueueSchaduleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Delete_SendQueueSchaduleCompleted(this, new Delete_SendQueueSchaduleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Get_AccountInfo", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AccountInfo Get_AccountInfo(string Username, string Password) {
            object[] results = this.Invoke("Get_AccountInfo", new object[] {
                        Username,
                        Password});
            return ((AccountInfo)(results[0]));
        }
        
        public void Get_AccountInfoAsync(string Username, string Password) {
            this.Get_AccountInfoAsync(Username, Password, null);
        }
        
        public void Get_AccountInfoAsync(string Username, string Password, object userState) {
            if ((this.Get_AccountInfoOperationCompleted == null)) {
                this.Get_AccountInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_AccountInfoOperationCompleted);
            }
            this.InvokeAsync("Get_AccountInfo", new object[] {
                        Username,
                        Password}, this.Get_AccountInfoOperationCompleted, userState);
        }
        
        private void OnGet_AccountInfoOperationCompleted(object arg) {
            if ((this.Get_AccountInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_AccountInfoCompleted(this, new Get_AccountInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Charge_SubAccount", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Charge_SubAccount(string Username, string Password, string SubAccountName, int Amount) {
            object[] results = this.Invoke("Charge_SubAccount", new object[] {
                        Username,
                        Password,
                        SubAccountName,
                        Amount});
            return ((string)(results[0]));
        }
        
        public void Charge_SubAccountAsync(string Username, string Password, string SubAccountName, int Amount) {
            this.Charge_SubAccountAsync(Username, Password, SubAccountName, Amount, null);
        }
        
        public void Charge_SubAccountAsync(string Username, string Password, string SubAccountName, int Amount, object userState) {
            if ((this.Charge_SubAccountOperationCompleted == null)) {
                this.Charge_SubAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCharge_SubAccountOperationCompleted);
            }
            this.InvokeAsync("Charge_SubAccount", new object[] {
                        Username,
                        Password,
                        SubAccountName,
                        Amount}, this.Charge_SubAccountOperationCompleted, userState);
        }
        
        private void OnCharge_SubAccountOperationCompleted(object arg) {
            if ((this.Charge_SubAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Charge_SubAccountCompleted(this, new Charge_SubAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/ChangePassword_SubAccount", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ChangePassword_SubAccount(string MainUsername, string MainPassword, string SubAccountName, string NewSubAccountPassword) {
            object[] results = this.Invoke("ChangePassword_SubAccount", new object[] {
                        MainUsername,
                        MainPassword,
                        SubAccountName,
                        NewSubAccountPassword});
            return ((string)(results[0]));
        }
        
        public void ChangePassword_SubAccountAsync(string MainUsername, string MainPassword, string SubAccountName, string NewSubAccountPassword) {
            this.ChangePassword_SubAccountAsync(MainUsername, MainPassword, SubAccountName, NewSubAccountPassword, null);
        }
        
        public void ChangePassword_SubAccountAsync(string MainUsername, string MainPassword, string SubAccountName, string NewSubAccountPassword, object userState) {
            if ((this.ChangePassword_SubAccountOperationCompleted == null)) {
                this.ChangePassword_SubAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePassword_SubAccountOperationCompleted);
            }
            this.InvokeAsync("ChangePassword_SubAccount", new object[] {
                        MainUsername,
                        MainPassword,
                        SubAccountName,
                        NewSubAccountPassword}, this.ChangePassword_SubAccountOperationCompleted, userState);
        }
        
        private void OnChangePassword_SubAccountOperationCompleted(object arg) {
            if ((this.ChangePassword_SubAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangePassword_SubAccountCompleted(this, new ChangePassword_SubAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Upload_File", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Upload_File(string Username, string Password, string Title, string FileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FileData, out long FileId) {
            object[] results = this.Invoke("Upload_File", new object[] {
                        Username,
                        Password,
                        Title,
                        FileName,
                        FileData});
            FileId = ((long)(results[1]));
            return ((string)(results[0]));
        }
        
        public void Upload_FileAsync(string Username, string Password, string Title, string FileName, byte[] FileData) {
            this.Upload_FileAsync(Username, Password, Title, FileName, FileData, null);
        }
        
        public void Upload_FileAsync(string Username, string Password, string Title, string FileName, byte[] FileData, object userState) {
            if ((this.Upload_FileOperationCompleted == null)) {
                this.Upload_FileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpload_FileOperationCompleted);
            }
            this.InvokeAsync("Upload_File", new object[] {
                        Username,
                        Password,
                        Title,
                        FileName,
                        FileData}, this.Upload_FileOperationCompleted, userState);
        }
        
        private void OnUpload_FileOperationCompleted(object arg) {
            if ((this.Upload_FileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Upload_FileCompleted(this, new Upload_FileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SMSPanelWebService/Send_VoiceMessage", RequestNamespace="SMSPanelWebService", ResponseNamespace="SMSPanelWebService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Send_VoiceMessage(string Username, string Password, string LineNumber, string Title, long FileId, string[] Mobiles, out long[] Results) {
            object[] results = this.Invoke("Send_VoiceMessage", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Title,
                        FileId,
                        Mobiles});
            Results = ((long[])(results[1]));
            return ((string)(results[0]));
        }
        
        public void Send_VoiceMessageAsync(string Username, string Password, string LineNumber, string Title, long FileId, string[] Mobiles) {
            this.Send_VoiceMessageAsync(Username, Password, LineNumber, Title, FileId, Mobiles, null);
        }
        
        public void Send_VoiceMessageAsync(string Username, string Password, string LineNumber, string Title, long FileId, string[] Mobiles, object userState) {
            if ((this.Send_VoiceMessageOperationCompleted == null)) {
                this.Send_VoiceMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSend_VoiceMessageOperationCompleted);
            }
            this.InvokeAsync("Send_VoiceMessage", new object[] {
                        Username,
                        Password,
                        LineNumber,
                        Title,
                        FileId,
                        Mobiles}, this.Send_VoiceMessageOperationCompleted, userState);
        }
        
        private void OnSend_VoiceMessageOperationCompleted(object arg) {
            if ((this.Send_VoiceMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Send_VoiceMessageCompleted(this, new Send_VoiceMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
