namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6MPSolution : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid developerGUIDField;
        
        private System.Guid userGUIDField;
        
        private string companyField;
        
        private string contactField;
        
        private string streetField;
        
        private string noField;
        
        private string codeField;
        
        private string cityField;
        
        private string eMailField;
        
        private string phoneField;
        
        private string websiteField;
        
        private string productBlogField;
        
        private System.DateTime dateCreatedField;
        
        private bool onlineSubmittedField;
        
        private string smallImageField;
        
        private string bigImageField;
        
        private string featuresField;
        
        private string versionField;
        
        private string deployDateField;
        
        private string priceField;
        
        private string expSalesField;
        
        private bool platformAgreementField;
        
        private bool marketplaceAgreementField;
        
        private bool developmentAgreementField;
        
        private bool deliveryPaymentAgreementField;
        
        private bool warrantyLiabilityAgreementField;
        
        private bool privacyPolicyField;
        
        public System.Guid MandantGUID {
            get {
                return this.mandantGUIDField;
            }
            set {
                this.mandantGUIDField = value;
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
        
        public System.Guid UserGUID {
            get {
                return this.userGUIDField;
            }
            set {
                this.userGUIDField = value;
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
        
        public string ProductBlog {
            get {
                return this.productBlogField;
            }
            set {
                this.productBlogField = value;
            }
        }
        
        public System.DateTime DateCreated {
            get {
                return this.dateCreatedField;
            }
            set {
                this.dateCreatedField = value;
            }
        }
        
        public bool OnlineSubmitted {
            get {
                return this.onlineSubmittedField;
            }
            set {
                this.onlineSubmittedField = value;
            }
        }
        
        public string SmallImage {
            get {
                return this.smallImageField;
            }
            set {
                this.smallImageField = value;
            }
        }
        
        public string BigImage {
            get {
                return this.bigImageField;
            }
            set {
                this.bigImageField = value;
            }
        }
        
        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string DeployDate {
            get {
                return this.deployDateField;
            }
            set {
                this.deployDateField = value;
            }
        }
        
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public string ExpSales {
            get {
                return this.expSalesField;
            }
            set {
                this.expSalesField = value;
            }
        }
        
        public bool PlatformAgreement {
            get {
                return this.platformAgreementField;
            }
            set {
                this.platformAgreementField = value;
            }
        }
        
        public bool MarketplaceAgreement {
            get {
                return this.marketplaceAgreementField;
            }
            set {
                this.marketplaceAgreementField = value;
            }
        }
        
        public bool DevelopmentAgreement {
            get {
                return this.developmentAgreementField;
            }
            set {
                this.developmentAgreementField = value;
            }
        }
        
        public bool DeliveryPaymentAgreement {
            get {
                return this.deliveryPaymentAgreementField;
            }
            set {
                this.deliveryPaymentAgreementField = value;
            }
        }
        
        public bool WarrantyLiabilityAgreement {
            get {
                return this.warrantyLiabilityAgreementField;
            }
            set {
                this.warrantyLiabilityAgreementField = value;
            }
        }
        
        public bool PrivacyPolicy {
            get {
                return this.privacyPolicyField;
            }
            set {
                this.privacyPolicyField = value;
            }
        }
    }
}
