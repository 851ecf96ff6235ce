namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineInvoiceAddress : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid invoiceGUIDField;
        
        private string companyField;
        
        private string contactField;
        
        private string streetField;
        
        private string noField;
        
        private string codeField;
        
        private string cityField;
        
        private string eMailField;
        
        private string phoneField;
        
        private string websiteField;
        
        private System.Guid emptyUserGUIDField;
        
        private System.Guid emptyAccountGUIDField;
        
        private System.Guid emptyPrincipalGUIDField;
        
        private System.Guid emptySolutionGUIDField;
        
        private System.Guid emptyDeveloperGUIDField;
        
        public System.Guid MandantGUID {
            get {
                return this.mandantGUIDField;
            }
            set {
                this.mandantGUIDField = value;
            }
        }
        
        public System.Guid InvoiceGUID {
            get {
                return this.invoiceGUIDField;
            }
            set {
                this.invoiceGUIDField = value;
            }
        }
        
        public string Company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        public string Contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }
        
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        public string No {
            get {
                return this.noField;
            }
            set {
                this.noField = value;
            }
        }
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string EMail {
            get {
                return this.eMailField;
            }
            set {
                this.eMailField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string Website {
            get {
                return this.websiteField;
            }
            set {
                this.websiteField = value;
            }
        }
        
        public System.Guid EmptyUserGUID {
            get {
                return this.emptyUserGUIDField;
            }
            set {
                this.emptyUserGUIDField = value;
            }
        }
        
        public System.Guid EmptyAccountGUID {
            get {
                return this.emptyAccountGUIDField;
            }
            set {
                this.emptyAccountGUIDField = value;
            }
        }
        
        public System.Guid EmptyPrincipalGUID {
            get {
                return this.emptyPrincipalGUIDField;
            }
            set {
                this.emptyPrincipalGUIDField = value;
            }
        }
        
        public System.Guid EmptySolutionGUID {
            get {
                return this.emptySolutionGUIDField;
            }
            set {
                this.emptySolutionGUIDField = value;
            }
        }
        
        public System.Guid EmptyDeveloperGUID {
            get {
                return this.emptyDeveloperGUIDField;
            }
            set {
                this.emptyDeveloperGUIDField = value;
            }
        }
    }
}
