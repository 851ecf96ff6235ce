namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineSalesOrder : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid invoiceGUIDField;
        
        private System.Guid customerGUIDField;
        
        private System.DateTime orderDateField;
        
        private System.Guid developerGUIDField;
        
        private string invoiceField;
        
        private string vendorField;
        
        private string customerField;
        
        /// <remarks/>
        public System.Guid MandantGUID {
            get {
                return this.mandantGUIDField;
            }
            set {
                this.mandantGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid InvoiceGUID {
            get {
                return this.invoiceGUIDField;
            }
            set {
                this.invoiceGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid CustomerGUID {
            get {
                return this.customerGUIDField;
            }
            set {
                this.customerGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime OrderDate {
            get {
                return this.orderDateField;
            }
            set {
                this.orderDateField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid DeveloperGUID {
            get {
                return this.developerGUIDField;
            }
            set {
                this.developerGUIDField = value;
            }
        }
        
        /// <remarks/>
        public string Invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        /// <remarks/>
        public string Vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        public string Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
    }
}
