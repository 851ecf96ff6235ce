using System.Web.Services;
using System.Web.Services.Protocols;

namespace Quarevel.SELLARIO.Series.Infrastructure.PaymentServices {

    /// <summary>
    /// SOAP client of the maker's PaymentServices.asmx. SeriesOnlineHelper hands out one shared
    /// instance and sets its Url; no part calls a payment method on it yet, and whether anything
    /// is paid is only ever the server's answer.
    /// </summary>
    [WebServiceBinding(Name="PaymentServicesSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlInclude(typeof(SELLARIOBaseObject))]
    public class PaymentServices : SoapHttpClientProtocol {

        public PaymentServices() {
            this.Url = "http://localhost/OnlineServices/PaymentServices.asmx";
        }
    }
}
