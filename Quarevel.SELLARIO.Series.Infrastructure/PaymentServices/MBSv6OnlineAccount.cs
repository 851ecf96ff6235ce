namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class MBSv6OnlineAccount : SELLARIOBaseObject {
        
        private System.Guid principalGUIDField;
        
        private System.Guid userGUIDField;
        
        private string principalNameField;
        
        private string userNameField;
        
        private string accountIDField;
        
        private string nameField;
        
        private string streetField;
        
        private string noField;
        
        private string codeField;
        
        private string cityField;
        
        private System.DateTime birthdayField;
        
        private string eMailField;
        
        private string phoneField;
        
        private decimal creditBalanceField;
        
        private System.Nullable<System.DateTime> initialActivationDateField;
        
        private bool isActiveField;
        
        private string activationKeyField;
        
        private string errorsField;
        
        private System.Nullable<System.DateTime> platformAcceptanceDateField;
        
        private System.Nullable<System.DateTime> developmentAcceptanceDateField;
        
        private System.Nullable<System.DateTime> privacyPolicyAcceptanceDateField;
        
        private System.DateTime startDateField;
        
        private System.DateTime endDateField;
        
        private System.Nullable<System.DateTime> newExpirationDateField;
        
        private int expirationInfoCountField;
        
        public System.Guid PrincipalGUID {
            get {
                return this.principalGUIDField;
            }
            set {
                this.principalGUIDField = value;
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
        
        public string PrincipalName {
            get {
                return this.principalNameField;
            }
            set {
                this.principalNameField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public string AccountID {
            get {
                return this.accountIDField;
            }
            set {
                this.accountIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        public System.DateTime Birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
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
        
        public decimal CreditBalance {
            get {
                return this.creditBalanceField;
            }
            set {
                this.creditBalanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> InitialActivationDate {
            get {
                return this.initialActivationDateField;
            }
            set {
                this.initialActivationDateField = value;
            }
        }
        
        public bool IsActive {
            get {
                return this.isActiveField;
            }
            set {
                this.isActiveField = value;
            }
        }
        
        public string ActivationKey {
            get {
                return this.activationKeyField;
            }
            set {
                this.activationKeyField = value;
            }
        }
        
        public string Errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PlatformAcceptanceDate {
            get {
                return this.platformAcceptanceDateField;
            }
            set {
                this.platformAcceptanceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> DevelopmentAcceptanceDate {
            get {
                return this.developmentAcceptanceDateField;
            }
            set {
                this.developmentAcceptanceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> PrivacyPolicyAcceptanceDate {
            get {
                return this.privacyPolicyAcceptanceDateField;
            }
            set {
                this.privacyPolicyAcceptanceDateField = value;
            }
        }
        
        public System.DateTime StartDate {
            get {
                return this.startDateField;
            }
            set {
                this.startDateField = value;
            }
        }
        
        public System.DateTime EndDate {
            get {
                return this.endDateField;
            }
            set {
                this.endDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> NewExpirationDate {
            get {
                return this.newExpirationDateField;
            }
            set {
                this.newExpirationDateField = value;
            }
        }
        
        public int ExpirationInfoCount {
            get {
                return this.expirationInfoCountField;
            }
            set {
                this.expirationInfoCountField = value;
            }
        }
    }
}
