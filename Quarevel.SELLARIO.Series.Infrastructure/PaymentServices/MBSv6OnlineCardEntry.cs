namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineCardEntry : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid invoiceGUIDField;
        
        private int cardPositionField;
        
        private string cardArticleField;
        
        private int articleCountField;
        
        private decimal articlePriceField;
        
        private decimal sumField;
        
        private System.Nullable<System.Guid> productReferenceGUIDField;
        
        private System.Guid developerGUIDField;
        
        private decimal originalProductPriceField;
        
        private string originalProductNameField;
        
        private decimal productSumField;
        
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
        
        public int CardPosition {
            get {
                return this.cardPositionField;
            }
            set {
                this.cardPositionField = value;
            }
        }
        
        public string CardArticle {
            get {
                return this.cardArticleField;
            }
            set {
                this.cardArticleField = value;
            }
        }
        
        public int ArticleCount {
            get {
                return this.articleCountField;
            }
            set {
                this.articleCountField = value;
            }
        }
        
        public decimal ArticlePrice {
            get {
                return this.articlePriceField;
            }
            set {
                this.articlePriceField = value;
            }
        }
        
        public decimal Sum {
            get {
                return this.sumField;
            }
            set {
                this.sumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> ProductReferenceGUID {
            get {
                return this.productReferenceGUIDField;
            }
            set {
                this.productReferenceGUIDField = value;
            }
        }
        
        public System.Guid DeveloperGUID {
            get {
                return this.developerGUIDField;
            }
            set {
                this.developerGUIDField = value;
            }
        }
        
        public decimal OriginalProductPrice {
            get {
                return this.originalProductPriceField;
            }
            set {
                this.originalProductPriceField = value;
            }
        }
        
        public string OriginalProductName {
            get {
                return this.originalProductNameField;
            }
            set {
                this.originalProductNameField = value;
            }
        }
        
        public decimal ProductSum {
            get {
                return this.productSumField;
            }
            set {
                this.productSumField = value;
            }
        }
    }
}
