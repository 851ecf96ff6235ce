using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	#pragma warning disable 1591

	/// <remarks/>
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

		/// <remarks/>
		public System.Guid PrincipalGUID {
			get {
				return this.principalGUIDField;
			}
			set {
				this.principalGUIDField = value;
			}
		}

		/// <remarks/>
		public System.Guid UserGUID {
			get {
				return this.userGUIDField;
			}
			set {
				this.userGUIDField = value;
			}
		}

		/// <remarks/>
		public string PrincipalName {
			get {
				return this.principalNameField;
			}
			set {
				this.principalNameField = value;
			}
		}

		/// <remarks/>
		public string UserName {
			get {
				return this.userNameField;
			}
			set {
				this.userNameField = value;
			}
		}

		/// <remarks/>
		public string AccountID {
			get {
				return this.accountIDField;
			}
			set {
				this.accountIDField = value;
			}
		}

		/// <remarks/>
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}

		/// <remarks/>
		public string Street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}

		/// <remarks/>
		public string No {
			get {
				return this.noField;
			}
			set {
				this.noField = value;
			}
		}

		/// <remarks/>
		public string Code {
			get {
				return this.codeField;
			}
			set {
				this.codeField = value;
			}
		}

		/// <remarks/>
		public string City {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}

		/// <remarks/>
		public System.DateTime Birthday {
			get {
				return this.birthdayField;
			}
			set {
				this.birthdayField = value;
			}
		}

		/// <remarks/>
		public string EMail {
			get {
				return this.eMailField;
			}
			set {
				this.eMailField = value;
			}
		}

		/// <remarks/>
		public string Phone {
			get {
				return this.phoneField;
			}
			set {
				this.phoneField = value;
			}
		}

		/// <remarks/>
		public decimal CreditBalance {
			get {
				return this.creditBalanceField;
			}
			set {
				this.creditBalanceField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> InitialActivationDate {
			get {
				return this.initialActivationDateField;
			}
			set {
				this.initialActivationDateField = value;
			}
		}

		/// <remarks/>
		public bool IsActive {
			get {
				return this.isActiveField;
			}
			set {
				this.isActiveField = value;
			}
		}

		/// <remarks/>
		public string ActivationKey {
			get {
				return this.activationKeyField;
			}
			set {
				this.activationKeyField = value;
			}
		}

		/// <remarks/>
		public string Errors {
			get {
				return this.errorsField;
			}
			set {
				this.errorsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> PlatformAcceptanceDate {
			get {
				return this.platformAcceptanceDateField;
			}
			set {
				this.platformAcceptanceDateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> DevelopmentAcceptanceDate {
			get {
				return this.developmentAcceptanceDateField;
			}
			set {
				this.developmentAcceptanceDateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> PrivacyPolicyAcceptanceDate {
			get {
				return this.privacyPolicyAcceptanceDateField;
			}
			set {
				this.privacyPolicyAcceptanceDateField = value;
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
		public System.DateTime EndDate {
			get {
				return this.endDateField;
			}
			set {
				this.endDateField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> NewExpirationDate {
			get {
				return this.newExpirationDateField;
			}
			set {
				this.newExpirationDateField = value;
			}
		}

		/// <remarks/>
		public int ExpirationInfoCount {
			get {
				return this.expirationInfoCountField;
			}
			set {
				this.expirationInfoCountField = value;
			}
		}
	}

	/// <remarks/>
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
		public int CardPosition {
			get {
				return this.cardPositionField;
			}
			set {
				this.cardPositionField = value;
			}
		}
		
		/// <remarks/>
		public string CardArticle {
			get {
				return this.cardArticleField;
			}
			set {
				this.cardArticleField = value;
			}
		}
		
		/// <remarks/>
		public int ArticleCount {
			get {
				return this.articleCountField;
			}
			set {
				this.articleCountField = value;
			}
		}
		
		/// <remarks/>
		public decimal ArticlePrice {
			get {
				return this.articlePriceField;
			}
			set {
				this.articlePriceField = value;
			}
		}
		
		/// <remarks/>
		public decimal Sum {
			get {
				return this.sumField;
			}
			set {
				this.sumField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.Guid> ProductReferenceGUID {
			get {
				return this.productReferenceGUIDField;
			}
			set {
				this.productReferenceGUIDField = value;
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
		public decimal OriginalProductPrice {
			get {
				return this.originalProductPriceField;
			}
			set {
				this.originalProductPriceField = value;
			}
		}
		
		/// <remarks/>
		public string OriginalProductName {
			get {
				return this.originalProductNameField;
			}
			set {
				this.originalProductNameField = value;
			}
		}
		
		/// <remarks/>
		public decimal ProductSum {
			get {
				return this.productSumField;
			}
			set {
				this.productSumField = value;
			}
		}
	}

	/// <remarks/>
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
		public string Company {
			get {
				return this.companyField;
			}
			set {
				this.companyField = value;
			}
		}
		
		/// <remarks/>
		public string Contact {
			get {
				return this.contactField;
			}
			set {
				this.contactField = value;
			}
		}
		
		/// <remarks/>
		public string Street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}
		
		/// <remarks/>
		public string No {
			get {
				return this.noField;
			}
			set {
				this.noField = value;
			}
		}
		
		/// <remarks/>
		public string Code {
			get {
				return this.codeField;
			}
			set {
				this.codeField = value;
			}
		}
		
		/// <remarks/>
		public string City {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}
		
		/// <remarks/>
		public string EMail {
			get {
				return this.eMailField;
			}
			set {
				this.eMailField = value;
			}
		}
		
		/// <remarks/>
		public string Phone {
			get {
				return this.phoneField;
			}
			set {
				this.phoneField = value;
			}
		}
		
		/// <remarks/>
		public string Website {
			get {
				return this.websiteField;
			}
			set {
				this.websiteField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid EmptyUserGUID {
			get {
				return this.emptyUserGUIDField;
			}
			set {
				this.emptyUserGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid EmptyAccountGUID {
			get {
				return this.emptyAccountGUIDField;
			}
			set {
				this.emptyAccountGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid EmptyPrincipalGUID {
			get {
				return this.emptyPrincipalGUIDField;
			}
			set {
				this.emptyPrincipalGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid EmptySolutionGUID {
			get {
				return this.emptySolutionGUIDField;
			}
			set {
				this.emptySolutionGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid EmptyDeveloperGUID {
			get {
				return this.emptyDeveloperGUIDField;
			}
			set {
				this.emptyDeveloperGUIDField = value;
			}
		}
	}
	
	/// <remarks/>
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
		public System.Guid DeveloperGUID {
			get {
				return this.developerGUIDField;
			}
			set {
				this.developerGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid UserGUID {
			get {
				return this.userGUIDField;
			}
			set {
				this.userGUIDField = value;
			}
		}
		
		/// <remarks/>
		public string Company {
			get {
				return this.companyField;
			}
			set {
				this.companyField = value;
			}
		}
		
		/// <remarks/>
		public string Contact {
			get {
				return this.contactField;
			}
			set {
				this.contactField = value;
			}
		}
		
		/// <remarks/>
		public string Street {
			get {
				return this.streetField;
			}
			set {
				this.streetField = value;
			}
		}
		
		/// <remarks/>
		public string No {
			get {
				return this.noField;
			}
			set {
				this.noField = value;
			}
		}
		
		/// <remarks/>
		public string Code {
			get {
				return this.codeField;
			}
			set {
				this.codeField = value;
			}
		}
		
		/// <remarks/>
		public string City {
			get {
				return this.cityField;
			}
			set {
				this.cityField = value;
			}
		}
		
		/// <remarks/>
		public string EMail {
			get {
				return this.eMailField;
			}
			set {
				this.eMailField = value;
			}
		}
		
		/// <remarks/>
		public string Phone {
			get {
				return this.phoneField;
			}
			set {
				this.phoneField = value;
			}
		}
		
		/// <remarks/>
		public string Website {
			get {
				return this.websiteField;
			}
			set {
				this.websiteField = value;
			}
		}
		
		/// <remarks/>
		public string ProductBlog {
			get {
				return this.productBlogField;
			}
			set {
				this.productBlogField = value;
			}
		}
		
		/// <remarks/>
		public System.DateTime DateCreated {
			get {
				return this.dateCreatedField;
			}
			set {
				this.dateCreatedField = value;
			}
		}
		
		/// <remarks/>
		public bool OnlineSubmitted {
			get {
				return this.onlineSubmittedField;
			}
			set {
				this.onlineSubmittedField = value;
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
		public string Version {
			get {
				return this.versionField;
			}
			set {
				this.versionField = value;
			}
		}
		
		/// <remarks/>
		public string DeployDate {
			get {
				return this.deployDateField;
			}
			set {
				this.deployDateField = value;
			}
		}
		
		/// <remarks/>
		public string Price {
			get {
				return this.priceField;
			}
			set {
				this.priceField = value;
			}
		}
		
		/// <remarks/>
		public string ExpSales {
			get {
				return this.expSalesField;
			}
			set {
				this.expSalesField = value;
			}
		}
		
		/// <remarks/>
		public bool PlatformAgreement {
			get {
				return this.platformAgreementField;
			}
			set {
				this.platformAgreementField = value;
			}
		}
		
		/// <remarks/>
		public bool MarketplaceAgreement {
			get {
				return this.marketplaceAgreementField;
			}
			set {
				this.marketplaceAgreementField = value;
			}
		}
		
		/// <remarks/>
		public bool DevelopmentAgreement {
			get {
				return this.developmentAgreementField;
			}
			set {
				this.developmentAgreementField = value;
			}
		}
		
		/// <remarks/>
		public bool DeliveryPaymentAgreement {
			get {
				return this.deliveryPaymentAgreementField;
			}
			set {
				this.deliveryPaymentAgreementField = value;
			}
		}
		
		/// <remarks/>
		public bool WarrantyLiabilityAgreement {
			get {
				return this.warrantyLiabilityAgreementField;
			}
			set {
				this.warrantyLiabilityAgreementField = value;
			}
		}
		
		/// <remarks/>
		public bool PrivacyPolicy {
			get {
				return this.privacyPolicyField;
			}
			set {
				this.privacyPolicyField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class MBSv6OnlineProductImage {
		
		private System.Guid gUIDField;
		
		private System.Guid productGUIDField;
		
		private string urlField;
		
		private bool isActiveField;
		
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
		public System.Guid ProductGUID {
			get {
				return this.productGUIDField;
			}
			set {
				this.productGUIDField = value;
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
		
		/// <remarks/>
		public bool IsActive {
			get {
				return this.isActiveField;
			}
			set {
				this.isActiveField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class MBSv6OnlineProductRating {
		
		private System.Guid gUIDField;
		
		private System.Guid productGUIDField;
		
		private string reasonField;
		
		private int ratingField;
		
		private bool isMarkField;
		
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
		public System.Guid ProductGUID {
			get {
				return this.productGUIDField;
			}
			set {
				this.productGUIDField = value;
			}
		}
		
		/// <remarks/>
		public string Reason {
			get {
				return this.reasonField;
			}
			set {
				this.reasonField = value;
			}
		}
		
		/// <remarks/>
		public int Rating {
			get {
				return this.ratingField;
			}
			set {
				this.ratingField = value;
			}
		}
		
		/// <remarks/>
		public bool IsMark {
			get {
				return this.isMarkField;
			}
			set {
				this.isMarkField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class MarketplaceSupportCosts {
		
		private double serviceField;
		
		private double incidentField;
		
		private double adminField;
		
		private double devField;
		
		private double eMailField;
		
		private double pDFField;
		
		private double videoField;
		
		private double work3DaysField;
		
		private double work5DaysField;
		
		private double work10DaysField;
		
		private double germanField;
		
		private double englishField;
		
		private double simpleField;
		
		private double complexField;
		
		private double stepByStepField;
		
		/// <remarks/>
		public double Service {
			get {
				return this.serviceField;
			}
			set {
				this.serviceField = value;
			}
		}
		
		/// <remarks/>
		public double Incident {
			get {
				return this.incidentField;
			}
			set {
				this.incidentField = value;
			}
		}
		
		/// <remarks/>
		public double Admin {
			get {
				return this.adminField;
			}
			set {
				this.adminField = value;
			}
		}
		
		/// <remarks/>
		public double Dev {
			get {
				return this.devField;
			}
			set {
				this.devField = value;
			}
		}
		
		/// <remarks/>
		public double EMail {
			get {
				return this.eMailField;
			}
			set {
				this.eMailField = value;
			}
		}
		
		/// <remarks/>
		public double PDF {
			get {
				return this.pDFField;
			}
			set {
				this.pDFField = value;
			}
		}
		
		/// <remarks/>
		public double Video {
			get {
				return this.videoField;
			}
			set {
				this.videoField = value;
			}
		}
		
		/// <remarks/>
		public double Work3Days {
			get {
				return this.work3DaysField;
			}
			set {
				this.work3DaysField = value;
			}
		}
		
		/// <remarks/>
		public double Work5Days {
			get {
				return this.work5DaysField;
			}
			set {
				this.work5DaysField = value;
			}
		}
		
		/// <remarks/>
		public double Work10Days {
			get {
				return this.work10DaysField;
			}
			set {
				this.work10DaysField = value;
			}
		}
		
		/// <remarks/>
		public double German {
			get {
				return this.germanField;
			}
			set {
				this.germanField = value;
			}
		}
		
		/// <remarks/>
		public double English {
			get {
				return this.englishField;
			}
			set {
				this.englishField = value;
			}
		}
		
		/// <remarks/>
		public double Simple {
			get {
				return this.simpleField;
			}
			set {
				this.simpleField = value;
			}
		}
		
		/// <remarks/>
		public double Complex {
			get {
				return this.complexField;
			}
			set {
				this.complexField = value;
			}
		}
		
		/// <remarks/>
		public double StepByStep {
			get {
				return this.stepByStepField;
			}
			set {
				this.stepByStepField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class OnlineDownload {
		
		private string messageField;
		
		private byte[] binaryField;
		
		/// <remarks/>
		public string Message {
			get {
				return this.messageField;
			}
			set {
				this.messageField = value;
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
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class MBSDTO {
		
		private System.Guid gUIDField;
		
		private int idField;
		
		private string nameField;
		
		private string titleField;
		
		private string descriptionField;
		
		private string typeField;
		
		private System.Nullable<System.Guid> parentGUIDField;
		
		private System.Nullable<System.DateTime> dateField;
		
		private System.Nullable<System.Guid> userGUIDField;
		
		private string accountField;
		
		private string passwordField;
		
		private System.Nullable<System.DateTime> startField;
		
		private System.Nullable<System.DateTime> endField;
		
		private string errorField;
		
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
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}
		
		/// <remarks/>
		public string Name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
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
		public string Type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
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
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> Date {
			get {
				return this.dateField;
			}
			set {
				this.dateField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.Guid> UserGUID {
			get {
				return this.userGUIDField;
			}
			set {
				this.userGUIDField = value;
			}
		}
		
		/// <remarks/>
		public string Account {
			get {
				return this.accountField;
			}
			set {
				this.accountField = value;
			}
		}
		
		/// <remarks/>
		public string Password {
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> Start {
			get {
				return this.startField;
			}
			set {
				this.startField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
		public System.Nullable<System.DateTime> End {
			get {
				return this.endField;
			}
			set {
				this.endField = value;
			}
		}
		
		/// <remarks/>
		public string Error {
			get {
				return this.errorField;
			}
			set {
				this.errorField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class OnlineReport {
		
		private bool containsErrorsField;
		
		private string errorMessageField;
		
		private string successMessageField;
		
		/// <remarks/>
		public bool ContainsErrors {
			get {
				return this.containsErrorsField;
			}
			set {
				this.containsErrorsField = value;
			}
		}
		
		/// <remarks/>
		public string ErrorMessage {
			get {
				return this.errorMessageField;
			}
			set {
				this.errorMessageField = value;
			}
		}
		
		/// <remarks/>
		public string SuccessMessage {
			get {
				return this.successMessageField;
			}
			set {
				this.successMessageField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class SeriesResponseToken {
		
		private string tokenField;
		
		private string publicServerKeyField;
		
		/// <remarks/>
		public string Token {
			get {
				return this.tokenField;
			}
			set {
				this.tokenField = value;
			}
		}
		
		/// <remarks/>
		public string PublicServerKey {
			get {
				return this.publicServerKeyField;
			}
			set {
				this.publicServerKeyField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public partial class SeriesRequestToken {
		
		private System.Guid userGUIDField;
		
		private System.Guid principalGUIDField;
		
		private SeriesRequestAction actionField;
		
		private string publicClientKeyField;
		
		/// <remarks/>
		public System.Guid UserGUID {
			get {
				return this.userGUIDField;
			}
			set {
				this.userGUIDField = value;
			}
		}
		
		/// <remarks/>
		public System.Guid PrincipalGUID {
			get {
				return this.principalGUIDField;
			}
			set {
				this.principalGUIDField = value;
			}
		}
		
		/// <remarks/>
		public SeriesRequestAction Action {
			get {
				return this.actionField;
			}
			set {
				this.actionField = value;
			}
		}
		
		/// <remarks/>
		public string PublicClientKey {
			get {
				return this.publicClientKeyField;
			}
			set {
				this.publicClientKeyField = value;
			}
		}
	}

	#pragma warning restore 1591
}
