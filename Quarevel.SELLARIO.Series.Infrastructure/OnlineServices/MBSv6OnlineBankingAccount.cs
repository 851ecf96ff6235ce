namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineBankingAccount : SELLARIOBaseObject {
        
        private System.Guid mandantGUIDField;
        
        private System.Guid onlineAccountGUIDField;
        
        private System.Guid invoiceGUIDField;
        
        private decimal amountField;
        
        private System.DateTime accountingDateField;
        
        private System.Nullable<System.DateTime> paymentDateField;
        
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
        public System.Guid OnlineAccountGUID {
            get {
                return this.onlineAccountGUIDField;
            }
            set {
                this.onlineAccountGUIDField = value;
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
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime AccountingDate {
            get {
                return this.accountingDateField;
            }
            set {
                this.accountingDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PaymentDate {
            get {
                return this.paymentDateField;
            }
            set {
                this.paymentDateField = value;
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
}
