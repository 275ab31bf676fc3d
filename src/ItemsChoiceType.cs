[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1", IncludeInSchema=false)]
public enum ItemsChoiceType {
    
    AllClasses,
    
    Class,
}
