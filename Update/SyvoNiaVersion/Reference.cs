namespace Update.SyvoNiaVersion {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Version", Namespace="http://schemas.datacontract.org/2004/07/SyvoNiaVersion")]
    public partial class Version : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version1 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version2 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version3 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version4 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VersionUrl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SilentUpdate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PacketType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SQL { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilePath", Namespace="http://schemas.datacontract.org/2004/07/SyvoNiaVersion")]
    public partial class FilePath : object {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilesPath { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FilesName { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="SyvoNiaVersion.ISyvoNiaVersion")]
    public interface ISyvoNiaVersion {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyvoNiaVersion/GetSyvoNiaVersion", ReplyAction="http://tempuri.org/ISyvoNiaVersion/GetSyvoNiaVersionResponse")]
        Update.SyvoNiaVersion.Version GetSyvoNiaVersion(string Version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISyvoNiaVersion/GetSyvoNiaVersionFilePath", ReplyAction="http://tempuri.org/ISyvoNiaVersion/GetSyvoNiaVersionFilePathResponse")]
        Update.SyvoNiaVersion.FilePath[] GetSyvoNiaVersionFilePath(Update.SyvoNiaVersion.Version version);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class SyvoNiaVersionClient : System.ServiceModel.ClientBase<Update.SyvoNiaVersion.ISyvoNiaVersion>, Update.SyvoNiaVersion.ISyvoNiaVersion {
        
        public SyvoNiaVersionClient() {
        }
        
        public SyvoNiaVersionClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Update.SyvoNiaVersion.Version GetSyvoNiaVersion(string Version) {
            return base.Channel.GetSyvoNiaVersion(Version);
        }
        
        public Update.SyvoNiaVersion.FilePath[] GetSyvoNiaVersionFilePath(Update.SyvoNiaVersion.Version version) {
            return base.Channel.GetSyvoNiaVersionFilePath(version);
        }
    }
}
