namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineProduct : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private string productTitleField;
        
        private string productDescriptionField;
        
        private decimal priceField;
        
        private bool isOnlineField;
        
        private bool isInvoicePaidField;
        
        private System.Guid solutionReferenceGUIDField;
        
        private string smallImageField;
        
        private string bigImageField;

        private string featuresField;
        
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
        public string ProductTitle {
            get {
                return this.productTitleField;
            }
            set {
                this.productTitleField = value;
            }
        }
        
        /// <remarks/>
        public string ProductDescription {
            get {
                return this.productDescriptionField;
            }
            set {
                this.productDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public decimal Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public bool IsOnline {
            get {
                return this.isOnlineField;
            }
            set {
                this.isOnlineField = value;
            }
        }
        
        /// <remarks/>
        public bool IsInvoicePaid {
            get {
                return this.isInvoicePaidField;
            }
            set {
                this.isInvoicePaidField = value;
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
        public string SmallImage {
            get {
                return this.smallImageField;
            }
            set {
                this.smallImageField = value;
            }
        }
        
        /// <remarks/>
        public string BigImage {
            get {
                return this.bigImageField;
            }
            set {
                this.bigImageField = value;
            }
        }

        /// <remarks/>
        public string Features
        {
            get
            {
                return this.featuresField;
            }
            set
            {
                this.featuresField = value;
            }
        }
    }
}
