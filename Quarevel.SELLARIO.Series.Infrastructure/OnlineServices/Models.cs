namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    using System.Xml.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MarketplaceCosts {
        
        private double generalPriceField;
        
        private double featureField;
        
        private double relatedProductField;
        
        private double imageField;
        
        private double keywordField;
        
        private double categoryField;
        
        private double wishlistAssignmentField;
        
        private double announcmentPriceField;
        
        private double offerPriceField;
        
        private double provisionPriceField;
        
        private decimal supportRequestPriceField;
        
        /// <remarks/>
        public double GeneralPrice {
            get {
                return this.generalPriceField;
            }
            set {
                this.generalPriceField = value;
            }
        }
        
        /// <remarks/>
        public double Feature {
            get {
                return this.featureField;
            }
            set {
                this.featureField = value;
            }
        }
        
        /// <remarks/>
        public double RelatedProduct {
            get {
                return this.relatedProductField;
            }
            set {
                this.relatedProductField = value;
            }
        }
        
        /// <remarks/>
        public double Image {
            get {
                return this.imageField;
            }
            set {
                this.imageField = value;
            }
        }
        
        /// <remarks/>
        public double Keyword {
            get {
                return this.keywordField;
            }
            set {
                this.keywordField = value;
            }
        }
        
        /// <remarks/>
        public double Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        public double WishlistAssignment {
            get {
                return this.wishlistAssignmentField;
            }
            set {
                this.wishlistAssignmentField = value;
            }
        }
        
        /// <remarks/>
        public double AnnouncmentPrice {
            get {
                return this.announcmentPriceField;
            }
            set {
                this.announcmentPriceField = value;
            }
        }
        
        /// <remarks/>
        public double OfferPrice {
            get {
                return this.offerPriceField;
            }
            set {
                this.offerPriceField = value;
            }
        }
        
        /// <remarks/>
        public double ProvisionPrice {
            get {
                return this.provisionPriceField;
            }
            set {
                this.provisionPriceField = value;
            }
        }
        
        /// <remarks/>
        public decimal SupportRequestPrice {
            get {
                return this.supportRequestPriceField;
            }
            set {
                this.supportRequestPriceField = value;
            }
        }
    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class KeyValuePairOfInt32ListOfMBSv6OnlineBill {
        
        private int keyField;
        
        private MBSv6OnlineBill[] valueField;

        /// <remarks/>
        public int Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        /// <remarks/>
        public MBSv6OnlineBill[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineBill))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6MPSolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineAnnouncement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineInvoiceAddress))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineFirmware))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineSalesOrder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineSolution))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineCardEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineProduct))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineWishlist))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineCategory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineCustomizationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlinePrincipal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineBankingAccount))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MBSv6OnlineDownload))]
    public partial class SELLARIOBaseObject {
        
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
        
        /// <remarks/>
        public System.Guid GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
        
        /// <remarks/>
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> ParentGUID {
            get {
                return this.parentGUIDField;
            }
            set {
                this.parentGUIDField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime CreatedAt {
            get {
                return this.createdAtField;
            }
            set {
                this.createdAtField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid ModifiedBy {
            get {
                return this.modifiedByField;
            }
            set {
                this.modifiedByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ModifiedAt {
            get {
                return this.modifiedAtField;
            }
            set {
                this.modifiedAtField = value;
            }
        }
        
        /// <remarks/>
        public string Template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }
        
        /// <remarks/>
        public bool NeedsToSave {
            get {
                return this.needsToSaveField;
            }
            set {
                this.needsToSaveField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineBill : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Nullable<System.Guid> solutionReferenceGUIDField;
        
        private System.Guid accountGUIDField;
        
        private string processField;
        
        private System.DateTime invoiceDateField;
        
        private string invoiceNoField;
        
        private decimal summaryField;
        
        private bool isInvoicePaidField;
        
        private System.Nullable<System.DateTime> invoicePaymentDateField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> SolutionReferenceGUID {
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
        public string Process {
            get {
                return this.processField;
            }
            set {
                this.processField = value;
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
        public string InvoiceNo {
            get {
                return this.invoiceNoField;
            }
            set {
                this.invoiceNoField = value;
            }
        }
        
        /// <remarks/>
        public decimal Summary {
            get {
                return this.summaryField;
            }
            set {
                this.summaryField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> InvoicePaymentDate {
            get {
                return this.invoicePaymentDateField;
            }
            set {
                this.invoicePaymentDateField = value;
            }
        }

    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineAnnouncement : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private string smallImageField;
        
        private string bigImageField;
        
        private string featuresField;
        
        private System.DateTime startDateField;
        
        private int durationField;
        
        private System.Guid developerGUIDField;
        
        private bool isInvoicePaidField;
        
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
        public string Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        /// <remarks/>
        public int Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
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
        public bool IsInvoicePaid {
            get {
                return this.isInvoicePaidField;
            }
            set {
                this.isInvoicePaidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineFirmware : SELLARIOBaseObject {
        
        private string versionField;
        
        private System.DateTime dateField;
        
        private byte[] binaryField;
        
        private string updateTypeField;
        
        private string urlField;
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Binary {
            get {
                return this.binaryField;
            }
            set {
                this.binaryField = value;
            }
        }
        
        /// <remarks/>
        public string UpdateType {
            get {
                return this.updateTypeField;
            }
            set {
                this.updateTypeField = value;
            }
        }
        
        /// <remarks/>
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
}
