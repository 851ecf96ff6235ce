namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineWishlist : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid solutionReferenceGUIDField;
        
        private System.Guid accountGUIDField;
        
        private string productField;
        
        private string featuresField;
        
        private decimal maxPriceField;
        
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
        public string Product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        /// <remarks/>
        public decimal MaxPrice {
            get {
                return this.maxPriceField;
            }
            set {
                this.maxPriceField = value;
            }
        }
    }
}
