/*
 * Base for SOAP envelopes, giving the root the soapenv prefix plus optional Header and namespace
 * attributes for XmlSerializer.
 */
namespace IntegracaoFenvenor
{
    public abstract class SOAPEnvelope
    {
        /// <summary>
        /// O elemento Header é representado com o tag Header. Ele é opcional.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Header", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public string Header { get; set; }
        /// <summary>
        /// Add namespaces here.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "soapenv", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public string soapenv { get; set; }
        /// <summary>
        /// soapenv, xsd and xsi are written as attributes only when set, because XmlSerializer
        /// omits null strings.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2001/XMLSchema")]
        public string xsd { get; set; }
        [System.Xml.Serialization.XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string xsi { get; set; }
        /// <summary>
        /// Entries added to xmlns are declared on the root, so the root declares xmlns:soapenv for
        /// the SOAP namespace.
        /// </summary>
        [System.Xml.Serialization.XmlNamespaceDeclarations]
        public System.Xml.Serialization.XmlSerializerNamespaces xmlns = new System.Xml.Serialization.XmlSerializerNamespaces();
        public SOAPEnvelope()
        {
            xmlns.Add("soapenv", "http://schemas.xmlsoap.org/soap/envelope/");
        }
    }

}
