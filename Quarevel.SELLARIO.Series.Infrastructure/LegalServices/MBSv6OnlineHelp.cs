namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {

    /// <summary>
    /// One online help article as LegalServices returns it; GUID, Title and Description come from
    /// the base object, Topic links related articles.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class MBSv6OnlineHelp : Quarevel.SELLARIO.Series.Infrastructure.OnlineServices.SELLARIOBaseObject {

        private string topicField;

        public string Topic {
            get {
                return this.topicField;
            }
            set {
                this.topicField = value;
            }
        }
    }
}
