using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAccessCompletedEventHandler(object sender, GetAccessCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllCategoriesCompletedEventHandler(object sender, GetAllCategoriesCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllHelpByCategoryCompletedEventHandler(object sender, GetAllHelpByCategoryCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetAllHelpByInformationTypeCompletedEventHandler(object sender, GetAllHelpByInformationTypeCompletedEventArgs e);

    /// <summary>
    /// SOAP client of the maker's LegalServices.asmx: legal texts, the marketplace state and the
    /// online help. SeriesOnlineHelper hands out one shared instance and sets its Url.
    /// </summary>
    [WebServiceBinding(Name="LegalServicesSoap", Namespace="http://tempuri.org/")]
    public class LegalServices : SoapHttpClientProtocol {

        public LegalServices() {
            this.Url = "http://localhost/OnlineServices/LegalServices.asmx";
        }

        [SoapDocumentMethod("http://tempuri.org/GetBusinessConditions")]
        public string GetBusinessConditions() {
            object[] results = this.Invoke("GetBusinessConditions", new object[] {});
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetGuidance")]
        public string GetGuidance() {
            object[] results = this.Invoke("GetGuidance", new object[] {});
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetImprint")]
        public string GetImprint() {
            object[] results = this.Invoke("GetImprint", new object[] {});
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetPrivacyPolicy")]
        public string GetPrivacyPolicy() {
            object[] results = this.Invoke("GetPrivacyPolicy", new object[] {});
            return (string)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetMarketplaceStateInfo")]
        public MarketplaceStateInfo GetMarketplaceStateInfo() {
            object[] results = this.Invoke("GetMarketplaceStateInfo", new object[] {});
            return (MarketplaceStateInfo)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllCategories")]
        public string[] GetAllCategories() {
            object[] results = this.Invoke("GetAllCategories", new object[] {});
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllRoles")]
        public string[] GetAllRoles() {
            object[] results = this.Invoke("GetAllRoles", new object[] {});
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllInformationTypes")]
        public string[] GetAllInformationTypes() {
            object[] results = this.Invoke("GetAllInformationTypes", new object[] {});
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllTopics")]
        public string[] GetAllTopics() {
            object[] results = this.Invoke("GetAllTopics", new object[] {});
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllSubjects")]
        public string[] GetAllSubjects() {
            object[] results = this.Invoke("GetAllSubjects", new object[] {});
            return (string[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllHelpByCategory")]
        public MBSv6OnlineHelp[] GetAllHelpByCategory(string category) {
            object[] results = this.Invoke("GetAllHelpByCategory", new object[] {category});
            return (MBSv6OnlineHelp[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllHelpByRole")]
        public MBSv6OnlineHelp[] GetAllHelpByRole(string role) {
            object[] results = this.Invoke("GetAllHelpByRole", new object[] {role});
            return (MBSv6OnlineHelp[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllHelpByInformationType")]
        public MBSv6OnlineHelp[] GetAllHelpByInformationType(string informationType) {
            object[] results = this.Invoke("GetAllHelpByInformationType", new object[] {informationType});
            return (MBSv6OnlineHelp[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllHelpByTopic")]
        public MBSv6OnlineHelp[] GetAllHelpByTopic(string topic) {
            object[] results = this.Invoke("GetAllHelpByTopic", new object[] {topic});
            return (MBSv6OnlineHelp[])results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAllHelpBySubject")]
        public MBSv6OnlineHelp[] GetAllHelpBySubject(string subject) {
            object[] results = this.Invoke("GetAllHelpBySubject", new object[] {subject});
            return (MBSv6OnlineHelp[])results[0];
        }
    }
}
