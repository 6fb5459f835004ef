/*
 * Helpers for posting XML or JSON to an HTTP endpoint and reading its XML reply into objects.
 * ReturnXMLSoap turns a request object into text, and ExecutePostSoap posts that text in a chosen
 * content type and charset and returns the reply body. Deserializar strips namespaces, prefixes
 * and xsi typing from the reply, using RemoveNamespacePrefix and RemoveAllXmlNamespace, before
 * reading it into a given type. A separate helper mails an address report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml;
using System.Net.Mail;

namespace IntegracaoFenvenor
{
    public static class Util
    {

        /// <summary>
        /// The serializer is built for the runtime type, so a derived object is written with its
        /// own members. Any failure is rethrown as a plain Exception carrying the message and stack
        /// trace.
        /// </summary>
        public static string ReturnXMLSoap(object Envelope, bool OmitXmlDeclaration)
        {
            string xml = "";

            try
            {
                Type type = Envelope.GetType();
                XmlSerializer x = new XmlSerializer(type);

                using (var sww = new StringWriter())
                {
                    // When the declaration is kept, it names utf-16, because the text goes to a
                    // StringWriter.
                    XmlWriterSettings settings = new XmlWriterSettings();
                    settings.OmitXmlDeclaration = OmitXmlDeclaration;
                    using (XmlWriter writer = XmlWriter.Create(sww, settings))
                    {
                        x.Serialize(writer, Envelope);
                        xml = sww.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + ex.StackTrace);
            }
            return xml;
        }

        public static string ExecutePostSoap(string Url, string XmlEnvio, string SoapAction, ContentType ContentType, Charset Charset)
        {
            string Resultado = string.Empty;
            try
            {
                // This setting is process-wide, so every later request in the process also uses
                // TLS 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);

                // The body is encoded in the charset that the header declares; ASCII when none is.
                Encoding encoding = new ASCIIEncoding();

                req.Method = "POST";
                // The header value is the URL with the action text appended directly, with no
                // separator.
                req.Headers.Add("SOAPAction", Url + SoapAction);
                req.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;


                string strContentType = string.Empty;
                string strCharset = string.Empty;

                switch (ContentType)
                {
                    case ContentType.TextXml:
                        strContentType = "text/xml";
                        break;

                    case ContentType.Json:
                        strContentType = "application/json";
                        break;

                    case ContentType.SoapXml:
                        strContentType = "application/soap+xml";
                        break;
                }

                switch (Charset)
                {
                    case Charset.ISO_8859_1:
                        strCharset = "charset=ISO-8859-1";
                        encoding = Encoding.Latin1;
                        break;

                    case Charset.ISO_8859_8:
                        strCharset = "charset=ISO-8859-8";
                        // CodePagesEncodingProvider supplies ISO-8859-8, which is not among the
                        // built-in .NET Core encodings.
                        encoding = CodePagesEncodingProvider.Instance.GetEncoding("ISO-8859-8");
                        break;

                    case Charset.UTF_8:
                        strCharset = "charset=UTF-8";
                        encoding = Encoding.UTF8;
                        break;
                }


                // Gives values such as "text/xml;charset=UTF-8", or
                // "application/json;charset=ISO-8859-1" for Json with ISO_8859_1.
                req.ContentType = strContentType + ";" + strCharset;

                // ContentLength counts bytes, not characters. "é" is one byte in ISO-8859-1 but
                // two in UTF-8, so a five-character body containing it is 5 or 6 bytes.
                var bytes = encoding.GetBytes(XmlEnvio);
                req.ContentLength = bytes.Length;

                using (Stream stream = req.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);

                    stream.Close();

                    using HttpWebResponse res = (HttpWebResponse)req.GetResponse();

                    using Stream resStream = res.GetResponseStream();

                    using StreamReader reader = new StreamReader(resStream, Encoding.UTF8);

                    // The reply is always decoded as UTF-8, whatever charset either side declared.
                    Resultado = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // An HTTP error status, such as a 500 SOAP fault, arrives as a ProtocolError. Its
                // body is returned like a normal reply, so callers must inspect the text to tell a
                // fault from success. Other failures, such as timeouts, are rethrown.
                if (ex is WebException webException && webException.Status == WebExceptionStatus.ProtocolError)
                {
                    var errorResponse = webException.Response;
                    using (var responseStream = errorResponse.GetResponseStream())
                    {
                        var reader = new StreamReader(responseStream);
                        string result = reader.ReadToEnd();
                        return result;
                    }
                }
                else
                {
                    throw new Exception(ex.Message + ex.StackTrace);
                }
            }
            return Resultado;
        }

        /// <summary>
        /// Stripping namespaces lets classes mapped by plain element names match the reply whatever
        /// prefixes the service used. tipo must map the reply's root element name.
        /// </summary>
        public static Object Deserializar(string xml, Type tipo)
        {
            XDocument doc = XDocument.Parse(xml, LoadOptions.PreserveWhitespace);
           
           // Removing the xmlns attributes leaves element names still bound to namespaces. The
           // next call resets them to local names.
           doc.Descendants().Attributes().Where(a => a.IsNamespaceDeclaration).Remove();
            RemoveNamespacePrefix(doc.Root);
            xml = RemoveAllXmlNamespace(doc.ToString());

            // Once prefixes are gone, xsi:nil and xsi:type become bare nil and type attributes,
            // and these exact texts are cut. For example, <codigo type="xsd:int">5</codigo>
            // becomes <codigo >5</codigo>.
            xml = xml.Replace("nil=\"true\"", "").Replace("type=\"xsd:string\"", "").Replace("type=\"xsd:int\"", "");

            XmlReader xmlReader = XmlReader.Create(new StringReader(xml));

            xmlReader.MoveToContent();

            XElement element = XElement.Load(xmlReader);

            // Dropping "&#13;" references keeps escaped carriage returns out of the deserialized
            // strings.
            xml = @"<?xml version='1.0' encoding='UTF-8'?>" + xml.Replace("&#13;", "");

            StringReader stringReader = new StringReader(xml);


            XmlSerializer serializer = new XmlSerializer(tipo);

            return serializer.Deserialize(stringReader);

        }

        public static string RemoveAllXmlNamespace(string xmlData)
        {
            // Matches whitespace, xmlns, an optional colon with one word character, then a quoted
            // value. Each matched text is removed wherever it appears.
            string xmlnsPattern = "\\s+xmlns\\s*(:\\w)?\\s*=\\s*\\\"(?<url>[^\\\"]*)\\\"";

            MatchCollection matchCol = Regex.Matches(xmlData, xmlnsPattern);

            foreach (Match m in matchCol)
            {
                xmlData = xmlData.Replace(m.ToString(), "");
            }
            return xmlData;
        }

        public static void RemoveNamespacePrefix(XElement element)
        {
            if (element.Name.Namespace != null) element.Name = element.Name.LocalName;
            var attributes = element.Attributes().ToArray();
            // An XAttribute's name cannot be changed in place, so attributes are copied out,
            // removed and re-added under their local names.
            element.RemoveAttributes();
            foreach (var attribute in attributes)
            {
                var fixedAttribute = attribute;
                if (attribute.Name.Namespace != null)
                   fixedAttribute = new XAttribute(attribute.Name.LocalName, attribute.Value);

                element.Add(fixedAttribute);
            }
            foreach (XElement e in element.Descendants()) RemoveNamespacePrefix(e);
        }

        /// <summary>
        /// Mails a fixed list a client's code, CPF, address and address type, stamped with the
        /// local time. The 40-character limit in the subject is not checked here. Any failure is
        /// caught and discarded, so the caller cannot tell whether the mail went out.
        /// </summary>
        public static void enviaEmailEndereco(string codigoCliente, string CPF, string Endereco, string Tipo, string sistemaEntrada)
        {
            try
            {
                using MailMessage objEmail = new MailMessage();
                objEmail.To.Add("ana.souza@mailer.example");
                objEmail.To.Add("paulo.lima@mailer.example");
                objEmail.Subject = " Endereço excedendo 40 caracteres  - vortice";
                objEmail.From = new MailAddress("naoresponder@mailer.example", "SAR Mobile");

                using SmtpClient objSMTP = new SmtpClient("smtp.mailer.example", 25);
                objSMTP.EnableSsl = true;
                objSMTP.Credentials = new System.Net.NetworkCredential(@"<SMTP_DOMAIN>\<SMTP_USER>", "<SMTP_PASSWORD>");

                StringBuilder builderEmail = new StringBuilder();
                builderEmail.Append("Data do Cadastro: " + DateTime.Now.ToString("dd/MM/yy HH:mm:ss"));
                // AppendLine of "\r\n" ends the line and adds a blank one, spacing the fields
                // apart.
                builderEmail.AppendLine("\r\n");

                builderEmail.AppendLine("================================================================");

                builderEmail.AppendLine("Código do Cliente: " + codigoCliente);
                builderEmail.AppendLine("\r\n");

                builderEmail.AppendLine("CPF do Cliente: " + CPF);
                builderEmail.AppendLine("\r\n");

                builderEmail.AppendLine("Endereço do Cliente: " + Endereco);
                builderEmail.AppendLine("\r\n");

                builderEmail.AppendLine("Tipo de Endereço: " + Tipo);
                builderEmail.AppendLine("\r\n");

                builderEmail.AppendLine("================================================================");

                objEmail.Body = builderEmail.ToString();

                objSMTP.Send(objEmail);
            }
            catch
            {

            }
        }
    }


}
