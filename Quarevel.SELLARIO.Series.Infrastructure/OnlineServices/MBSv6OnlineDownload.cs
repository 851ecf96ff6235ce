namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineDownload : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid solutionReferenceGUIDField;
        
        private System.Guid accountGUIDField;
        
        private bool isApprovedField;
        
        private System.Nullable<System.DateTime> approvalDateField;
        
        private System.Nullable<bool> isInstalledField;
        
        private System.Nullable<System.DateTime> installationDateField;
        
        private string individualKeyField;
        
        private System.Guid invoiceGUIDField;
        
        private string invoiceNoField;
        
        private System.DateTime invoiceDateField;
        
        private string productTitleField;

        private bool plattformApprovalField;
        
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
        public System.Guid SolutionReferenceGUID {
            get {
                return this.solutionReferenceGUIDField;
            }
            set {
                this.solutionReferenceGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid AccountGUID {
            get {
                return this.accountGUIDField;
            }
            set {
                this.accountGUIDField = value;
            }
        }
        
        /// <remarks/>
        public bool IsApproved {
            get {
                return this.isApprovedField;
            }
            set {
                this.isApprovedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ApprovalDate {
            get {
                return this.approvalDateField;
            }
            set {
                this.approvalDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsInstalled {
            get {
                return this.isInstalledField;
            }
            set {
                this.isInstalledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> InstallationDate {
            get {
                return this.installationDateField;
            }
            set {
                this.installationDateField = value;
            }
        }
        
        /// <remarks/>
        public string IndividualKey {
            get {
                return this.individualKeyField;
            }
            set {
                this.individualKeyField = value;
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
        public string InvoiceNo {
            get {
                return this.invoiceNoField;
            }
            set {
                this.invoiceNoField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime InvoiceDate {
            get {
                return this.invoiceDateField;
            }
            set {
                this.invoiceDateField = value;
            }
        }
        
        /// <remarks/>
        public string ProductTitle {
            get {
                return this.productTitleField;
            }
            set {
                this.productTitleField = value;
            }
        }

        /// <remarks/>
        public bool PlattformApproval
        {
            get
            {
                return this.plattformApprovalField;
            }
            set
            {
                this.plattformApprovalField = value;
            }
        }

    }
}
