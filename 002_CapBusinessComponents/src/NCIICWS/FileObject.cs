namespace Cap.Business.Components.NCIICWS {
    
    
    /// <summary>
    /// A file of the NCIIC service (the result of nciicGetFile).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1087.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:NciicServices")]
    public partial class FileObject {
    }
}
