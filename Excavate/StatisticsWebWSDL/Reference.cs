#pragma warning disable 1591

namespace Excavate.StatisticsWebWSDL {

// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="SyvoniaWSDLBinding", Namespace="http://stats.example/soap/SyvoniaWSDL")]
public partial class SyvoniaWSDL : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback intjAddOperationCompleted;
    private System.Threading.SendOrPostCallback BrowseAddOperationCompleted;
    private System.Threading.SendOrPostCallback SyvoNiaConfigOperationCompleted;
    private System.Threading.SendOrPostCallback SyvoNiaErrorOperationCompleted;
    private System.Threading.SendOrPostCallback HaoIebgOperationCompleted;
    private bool useDefaultCredentialsSetExplicitly;
    
    /// <remarks/>
    public SyvoniaWSDL() {
        this.Url = global::Excavate.Properties.Settings.Default.Excavate_StatisticsWebWSDL_SyvoniaWSDL;
        if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
            this.UseDefaultCredentials = true;
            this.useDefaultCredentialsSetExplicitly = false;
        }
        else {
            this.useDefaultCredentialsSetExplicitly = true;
        }
    }
    
    /// <remarks/>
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
    
    /// <remarks/>
    public new bool UseDefaultCredentials {
        get {
            return base.UseDefaultCredentials;
        }
        set {
            base.UseDefaultCredentials = value;
            this.useDefaultCredentialsSetExplicitly = true;
        }
    }
    
    /// <remarks/>
    public event intjAddCompletedEventHandler intjAddCompleted;
    
    /// <remarks/>
    public event BrowseAddCompletedEventHandler BrowseAddCompleted;
    
    /// <remarks/>
    public event SyvoNiaConfigCompletedEventHandler SyvoNiaConfigCompleted;
    
    /// <remarks/>
    public event SyvoNiaErrorCompletedEventHandler SyvoNiaErrorCompleted;
    
    /// <remarks/>
    public event HaoIebgCompletedEventHandler HaoIebgCompleted;
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://stats.example/webservice/intjAdd.php/intjAdd", RequestNamespace="", ResponseNamespace="")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public string intjAdd(string Unique, string userIP, string channels, string stVersion, string os, string Address) {
        object[] results = this.Invoke("intjAdd", new object[] {
                    Unique,
                    userIP,
                    channels,
                    stVersion,
                    os,
                    Address});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void intjAddAsync(string Unique, string userIP, string channels, string stVersion, string os, string Address) {
        this.intjAddAsync(Unique, userIP, channels, stVersion, os, Address, null);
    }
    
    /// <remarks/>
    public void intjAddAsync(string Unique, string userIP, string channels, string stVersion, string os, string Address, object userState) {
        if ((this.intjAddOperationCompleted == null)) {
            this.intjAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnintjAddOperationCompleted);
        }
        this.InvokeAsync("intjAdd", new object[] {
                    Unique,
                    userIP,
                    channels,
                    stVersion,
                    os,
                    Address}, this.intjAddOperationCompleted, userState);
    }
    
    private void OnintjAddOperationCompleted(object arg) {
        if ((this.intjAddCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.intjAddCompleted(this, new intjAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://stats.example/webservice/intjAdd.php/BrowseAdd", RequestNamespace="", ResponseNamespace="")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public string BrowseAdd(string Unique, string startVer, string type) {
        object[] results = this.Invoke("BrowseAdd", new object[] {
                    Unique,
                    startVer,
                    type});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void BrowseAddAsync(string Unique, string startVer, string type) {
        this.BrowseAddAsync(Unique, startVer, type, null);
    }
    
    /// <remarks/>
    public void BrowseAddAsync(string Unique, string startVer, string type, object userState) {
        if ((this.BrowseAddOperationCompleted == null)) {
            this.BrowseAddOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBrowseAddOperationCompleted);
        }
        this.InvokeAsync("BrowseAdd", new object[] {
                    Unique,
                    startVer,
                    type}, this.BrowseAddOperationCompleted, userState);
    }
    
    private void OnBrowseAddOperationCompleted(object arg) {
        if ((this.BrowseAddCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.BrowseAddCompleted(this, new BrowseAddCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://stats.example/webservice/intjAdd.php/SyvoNiaConfig", RequestNamespace="", ResponseNamespace="")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public string SyvoNiaConfig(string type) {
        object[] results = this.Invoke("SyvoNiaConfig", new object[] {
                    type});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void SyvoNiaConfigAsync(string type) {
        this.SyvoNiaConfigAsync(type, null);
    }
    
    /// <remarks/>
    public void SyvoNiaConfigAsync(string type, object userState) {
        if ((this.SyvoNiaConfigOperationCompleted == null)) {
            this.SyvoNiaConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyvoNiaConfigOperationCompleted);
        }
        this.InvokeAsync("SyvoNiaConfig", new object[] {
                    type}, this.SyvoNiaConfigOperationCompleted, userState);
    }
    
    private void OnSyvoNiaConfigOperationCompleted(object arg) {
        if ((this.SyvoNiaConfigCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SyvoNiaConfigCompleted(this, new SyvoNiaConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://stats.example/webservice/intjAdd.php/SyvoNiaError", RequestNamespace="", ResponseNamespace="")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public string SyvoNiaError(string Unique, string errortext, string fun, string fun1) {
        object[] results = this.Invoke("SyvoNiaError", new object[] {
                    Unique,
                    errortext,
                    fun,
                    fun1});
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void SyvoNiaErrorAsync(string Unique, string errortext, string fun, string fun1) {
        this.SyvoNiaErrorAsync(Unique, errortext, fun, fun1, null);
    }
    
    /// <remarks/>
    public void SyvoNiaErrorAsync(string Unique, string errortext, string fun, string fun1, object userState) {
        if ((this.SyvoNiaErrorOperationCompleted == null)) {
            this.SyvoNiaErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSyvoNiaErrorOperationCompleted);
        }
        this.InvokeAsync("SyvoNiaError", new object[] {
                    Unique,
                    errortext,
                    fun,
                    fun1}, this.SyvoNiaErrorOperationCompleted, userState);
    }
    
    private void OnSyvoNiaErrorOperationCompleted(object arg) {
        if ((this.SyvoNiaErrorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SyvoNiaErrorCompleted(this, new SyvoNiaErrorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://stats.example/webservice/intjAdd.php/HaoIebg", RequestNamespace="", ResponseNamespace="")]
    [return: System.Xml.Serialization.SoapElementAttribute("return")]
    public object[] HaoIebg(string Gid, string type) {
        object[] results = this.Invoke("HaoIebg", new object[] {
                    Gid,
                    type});
        return ((object[])(results[0]));
    }
    
    /// <remarks/>
    public void HaoIebgAsync(string Gid, string type) {
        this.HaoIebgAsync(Gid, type, null);
    }
    
    /// <remarks/>
    public void HaoIebgAsync(string Gid, string type, object userState) {
        if ((this.HaoIebgOperationCompleted == null)) {
            this.HaoIebgOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHaoIebgOperationCompleted);
        }
        this.InvokeAsync("HaoIebg", new object[] {
                    Gid,
                    type}, this.HaoIebgOperationCompleted, userState);
    }
    
    private void OnHaoIebgOperationCompleted(object arg) {
        if ((this.HaoIebgCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HaoIebgCompleted(this, new HaoIebgCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
public delegate void intjAddCompletedEventHandler(object sender, intjAddCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
public delegate void BrowseAddCompletedEventHandler(object sender, BrowseAddCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
public delegate void SyvoNiaConfigCompletedEventHandler(object sender, SyvoNiaConfigCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
public delegate void SyvoNiaErrorCompletedEventHandler(object sender, SyvoNiaErrorCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
public delegate void HaoIebgCompletedEventHandler(object sender, HaoIebgCompletedEventArgs e);

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class HaoIebgCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal HaoIebgCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public object[] Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((object[])(this.results[0]));
        }
    }
}
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class intjAddCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal intjAddCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class BrowseAddCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal BrowseAddCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class SyvoNiaConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SyvoNiaConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public partial class SyvoNiaErrorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    
    private object[] results;
    
    internal SyvoNiaErrorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    
    /// <remarks/>
    public string Result {
        get {
            this.RaiseExceptionIfNecessary();
            return ((string)(this.results[0]));
        }
    }
}
}

#pragma warning restore 1591
