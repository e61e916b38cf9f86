namespace Welrevio.Apps.Viewer.ListViewer.CMService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlcObjectFilterType", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.PlcObject")]
    public enum PlcObjectFilterType : int {
        #pragma warning disable 1591
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Filter = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Context = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tag = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Favorite = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SystemTag = 5,
        #pragma warning restore 1591
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PlcObjectType", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Tag")]
    public enum PlcObjectType : int {
        #pragma warning disable 1591
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Setpoint = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnalogValue = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Measure = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ControlPoint = 4,
        #pragma warning restore 1591
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WindowType", Namespace="http://schemas.datacontract.org/2004/07/Welrevio.BO.Studio")]
    public enum WindowType : int {
        #pragma warning disable 1591
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Annunciator = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Image = 2,
        #pragma warning restore 1591
    }
}
