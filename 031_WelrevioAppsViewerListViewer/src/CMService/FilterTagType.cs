namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    
    
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FilterTagType", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Tag")]
    [System.FlagsAttribute()]
    public enum FilterTagType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotDefined = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Analog = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Digital = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dummy = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Plc = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Compound = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lock = 128,
    }
}
