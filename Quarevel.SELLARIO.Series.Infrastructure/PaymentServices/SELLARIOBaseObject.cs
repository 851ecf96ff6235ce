namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6MPSolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineCardEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineInvoiceAddress))]
    public partial class SELLARIOBaseObject
    {
        
        private System.Guid gUIDField;
        
        private string titleField;
        
        private string descriptionField;
        
        private System.Nullable<System.Guid> parentGUIDField;
        
        private System.Guid createdByField;
        
        private System.DateTime createdAtField;
        
        private System.Guid modifiedByField;
        
        private System.DateTime modifiedAtField;
        
        private string templateField;
        
        private bool needsToSaveField;
        
        public System.Guid GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> ParentGUID {
            get {
                return this.parentGUIDField;
            }
            set {
                this.parentGUIDField = value;
            }
        }
        
        public System.Guid CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        public System.DateTime CreatedAt {
            get {
                return this.createdAtField;
            }
            set {
                this.createdAtField = value;
            }
        }
        
        public System.Guid ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
        
        public System.DateTime ModifiedAt {
            get {
                return this.modifiedAtField;
            }
            set {
                this.modifiedAtField = value;
            }
        }
        
        public string Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
        
        public bool NeedsToSave {
            get {
                return this.needsToSaveField;
            }
            set {
                this.needsToSaveField = value;
            }
        }
    }
}
