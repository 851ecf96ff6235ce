/*
 * Plain serializable data: each property reads and writes its own backing field with no checks, so
 * nothing here ties Start and End to IsOpen or keeps End after Start.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure.LegalServices {

    /// <summary>
    /// Whether the marketplace is open and, if not, the maintenance window from Start to End.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class MarketplaceStateInfo {

        /// <summary>
        /// False until set.
        /// </summary>
        private bool isOpenField;

        /// <summary>
        /// Unset dates stay at DateTime.MinValue, the field's default.
        /// </summary>
        private System.DateTime startField;

        private System.DateTime endField;

        public bool IsOpen {
            get {
                return this.isOpenField;
            }
            set {
                this.isOpenField = value;
            }
        }

        public System.DateTime Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }

        public System.DateTime End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }
}
