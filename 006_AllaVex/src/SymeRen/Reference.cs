namespace AllaVex.SymeRen {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Add_Contact_ToGroupCompletedEventHandler(object sender, Add_Contact_ToGroupCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ChangePassword_SubAccountCompletedEventHandler(object sender, ChangePassword_SubAccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Charge_AccountCompletedEventHandler(object sender, Charge_AccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Charge_SubAccountCompletedEventHandler(object sender, Charge_SubAccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Create_ContactGroupCompletedEventHandler(object sender, Create_ContactGroupCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Create_SubAccountCompletedEventHandler(object sender, Create_SubAccountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Delete_SendQueueSchaduleCompletedEventHandler(object sender, Delete_SendQueueSchaduleCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void FastSendCompletedEventHandler(object sender, FastSendCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void FastSendWithHashedPassCompletedEventHandler(object sender, FastSendWithHashedPassCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Get100MessagesFromDateCompletedEventHandler(object sender, Get100MessagesFromDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Get100MessagesFromDateDelphiCompletedEventHandler(object sender, Get100MessagesFromDateDelphiCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Get100MessagesFromMessageIdCompletedEventHandler(object sender, Get100MessagesFromMessageIdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Get100SentMessagesFromDateCompletedEventHandler(object sender, Get100SentMessagesFromDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void Get100SentMessagesFromRefrenceCompletedEventHandler(object sender, Get100SentMessagesFromRefrenceCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetChargeStatusCompletedEventHandler(object sender, GetChargeStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetCreditsCompletedEventHandler(object sender, GetCreditsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetLast100SentMessagesFromUserCompletedEventHandler(object sender, GetLast100SentMessagesFromUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetLineNumbersCompletedEventHandler(object sender, GetLineNumbersCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetMinimumRefrenceSentMessagesFromDateCompletedEventHandler(object sender, GetMinimumRefrenceSentMessagesFromDateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSocialCreditsCompletedEventHandler(object sender, GetSocialCreditsCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetSocialStatusCompletedEventHandler(object sender, GetSocialStatusCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetStatusCompletedEventHandler(object sender, GetStatusCompletedEventArgs e);
}
