using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1", IsNullable=false)]
public partial class FilterConfiguration {
    
    private object[] itemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("FilterSet", typeof(FilterConfigurationFilterSet))]
    [System.Xml.Serialization.XmlElementAttribute("Settings", typeof(FilterConfigurationSettings))]
    [System.Xml.Serialization.XmlElementAttribute("Tolerance", typeof(FilterConfigurationTolerance))]
    public object[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1")]
public partial class FilterConfigurationFilterSet {
    
    private string[] itemsField;
    
    private ItemsChoiceType[] itemsElementNameField;
    
    [System.Xml.Serialization.XmlElementAttribute("AllClasses", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Class", typeof(string))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public string[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType[] ItemsElementName {
        get {
            return this.itemsElementNameField;
        }
        set {
            this.itemsElementNameField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1")]
public partial class FilterConfigurationSettings {
    
    private string descriptionField;
    
    public string Description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.weldavik-cad.com/schemas/filterconfiguration/1")]
public partial class FilterConfigurationTolerance {
    
    private double distanceField;
    
    private double minPipeDiameterField;
    
    private double minCableDiameterField;
    
    public double Distance {
        get {
            return this.distanceField;
        }
        set {
            this.distanceField = value;
        }
    }
    
    public double MinPipeDiameter {
        get {
            return this.minPipeDiameterField;
        }
        set {
            this.minPipeDiameterField = value;
        }
    }
    
    public double MinCableDiameter {
        get {
            return this.minCableDiameterField;
        }
        set {
            this.minCableDiameterField = value;
        }
    }
}
