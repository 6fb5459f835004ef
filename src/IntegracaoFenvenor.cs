/*
 * Maps the XML of a SOAP order service to classes that XmlSerializer can read and write, and also
 * keeps ParametrosConfig, which reads and writes rows of the ksParametroConfig table. Outgoing
 * messages nest four levels: an Envelope* class holds a ResponseBody*<T> body, which holds an
 * operation wrapper such as aceitarPedido, which holds the matching *Request object. Each
 * envelope's bool constructor picks which of two namespace URIs is declared for the dis prefix.
 * Replies are read into Body, where only the element actually present in the reply is filled. Each
 * ParametrosConfig database method opens its own DataBaseAccess connection and closes it in
 * finally.
 */
using DataBaseAccessLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;

namespace IntegracaoFenvenor
{
    #region XMLClasse Retorno

    #region Envelope

    //Envelope do Request 

    [Serializable]
    [XmlRoot(ElementName = "clinica")]
    public class Clinica
    {
        /// <summary>
        /// ElementName fixes the XML name (razao_social, cnpj) apart from the C# property name, so
        /// renaming a property leaves the XML unchanged, but editing ElementName changes it.
        /// </summary>
        [XmlElement(ElementName = "idClinica")]
        public string IdClinica { get; set; }
        [XmlElement(ElementName = "razao_social")]
        public string Razao_social { get; set; }
        [XmlElement(ElementName = "cnpj")]
        public string Cnpj { get; set; }
    }

    /// <summary>
    /// A row of ksParametroConfig with list, filter, insert, update, delete and existence-check
    /// methods; every method builds its own connection, so an instance holds no open resource
    /// between calls.
    /// </summary>
    [Serializable]    
    public class ParametrosConfig
    {
        /// <summary>
        /// Id returns parametroKey, the text key, not the numeric parametroId, so callers that read
        /// Id get the key string.
        /// </summary>
        public string Id
        {
            get
            {

                return this.parametroKey;
            }
        }

        /// <summary>
        /// Descricao mirrors parametroValue, the same way Id mirrors parametroKey.
        /// </summary>
        public string Descricao
        {
            get
            {
                return this.parametroValue;
            }
        }

        /// <summary>
        /// Numeric identifier, passed to SQLAutomator as the key column and used by IdJaInformado;
        /// it is 0 until set.
        /// </summary>
        public int parametroId { get; set; }

        /// <summary>
        /// Text key; ListarFiltro uses it as a LIKE filter when it is not null or empty.
        /// </summary>
        public string parametroKey { get; set; }

        public string parametroValue { get; set; }

        /// <summary>
        /// Passes the table ksParametroConfig, the key column parametroId, null, and the list
        /// "Id,Descricao", which names the two computed properties above; the generated SQL comes
        /// from SQLAutomator, not from this class.
        /// </summary>
        private void CreateSA()
        {
            this.sa = new SQLAutomator(this, "ksParametroConfig", "parametroId", null, "Id,Descricao");
        }

        /// <summary>
        /// Set by the constructor and used by Listar, Incluir, Deletar and Alterar to get their
        /// SQL; if it is set to null those methods throw NullReferenceException.
        /// </summary>
        public SQLAutomator sa = null;

        /// <summary>
        /// Every instance, including one made by XmlSerializer through this parameterless
        /// constructor, gets its SQLAutomator here.
        /// </summary>
        public ParametrosConfig() => this.CreateSA();

        /// <summary>
        /// Returns all rows as a DataTable, using SQL taken from sa; this instance is passed along
        /// with the SQL to getDataTable.
        /// </summary>
        public System.Data.DataTable Listar()
        {
            DataBaseAccess d = new DataBaseAccess();

            try
            {
                // A failed open turns into an exception that carries the library's LastMessage, so
                // a caller never gets an empty table for a dead connection.
                if (!d.open())
                    throw new Exception(d.LastMessage);
                string selectAllSQL = this.sa.getSelectAllSQL("parametroId");


                return d.getDataTable(selectAllSQL, this);
            }
            catch (Exception ex)
            {
                // Any failure, whether from opening, building the SQL or querying, goes on to the
                // caller; nothing is swallowed here.
                throw ex;
            }
            finally
            {
                // Runs after the return value is computed and also when open failed or an
                // exception was thrown, so close is called on every path.
                d.close();
            }
        }

        /// <summary>
        /// Unlike Listar, the SQL is written here by hand rather than taken from sa, and only
        /// parametroKey is used as a filter.
        /// </summary>
        public System.Data.DataTable ListarFiltro()
        {


            DataBaseAccess d = new DataBaseAccess();

            try
            {
                if (!d.open())
                    throw new Exception(d.LastMessage);

                // WHERE 1=1 lets the optional clause begin with "and". With parametroKey "tax" the
                // text becomes and parametroKey LIKE '%tax%'; with null or "" there is no filter
                // and every row returns. Single quotes are doubled, so O'Neil becomes O''Neil
                // inside the literal. WITH(NOLOCK) lets SQL Server read rows that are not yet
                // committed.
                string select = string.Format("SELECT kpc.parametroId, kpc.parametroKey, kpc.parametroValue FROM dbo.ksParametroConfig kpc WITH(NOLOCK) " +
                                        "WHERE 1=1  {0} ", string.IsNullOrEmpty(this.parametroKey) ? string.Empty : "and parametroKey LIKE '%" + this.parametroKey.Replace("'", "''") + "%'  ");

                // This instance is passed along with the SQL, as in Listar.
                return d.getDataTable(select, this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                d.close();
            }
        }

        /// <summary>
        /// Inserts this instance with SQL from sa; it returns true or throws, and never returns
        /// false.
        /// </summary>
        public bool Incluir()
        {
            DataBaseAccess d = new DataBaseAccess();

            try
            {
                if (!d.open())
                    throw new Exception(d.LastMessage);

                string insert = this.sa.getInsertSQL();

                // executeNonQuery reporting false becomes an exception with LastMessage, so a
                // failed insert cannot look like success.
                if (!d.executeNonQuery(insert, this))
                    throw new Exception(d.LastMessage);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                d.close();
            }
        }

        /// <summary>
        /// Deletes using SQL from sa; like Incluir it returns true or throws.
        /// </summary>
        public bool Deletar()
        {

            DataBaseAccess d = new DataBaseAccess();

            try
            {
                if (!d.open())
                    throw new Exception(d.LastMessage);

                string delete = this.sa.getDeleteSQL();

                // The false-to-exception pattern here matches Incluir, so callers only need to
                // catch.
                if (!d.executeNonQuery(delete, this))
                    throw new Exception(d.LastMessage);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                d.close();
            }
        }

        /// <summary>
        /// Updates using SQL from sa, with the same true-or-throw contract as Incluir and Deletar.
        /// </summary>
        public bool Alterar()
        {
            DataBaseAccess d = new DataBaseAccess();

            try
            {
                if (!d.open())
                    throw new Exception(d.LastMessage);

                string update = this.sa.getUpdateSQL();

                // A false result from the update call is raised as an exception rather than
                // returned.
                if (!d.executeNonQuery(update, this))
                    throw new Exception(d.LastMessage);

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                d.close();
            }
        }

        #region verificadores
        /// <summary>
        /// esse método irá verificar no banco se o ID informado na tela já existe no banco
        /// </summary>
        /// <returns>retorna true quando o id informado já existe no banco</returns>
        public bool IdJaInformado()
        {
            DataBaseAccess d = new DataBaseAccess();


            try
            {
                if (!d.open())
                    throw new Exception(d.LastMessage);

                // The int is formatted inside quotes, so parametroId 7 gives WHERE parametroId =
                // '7'; no other column is checked.
                string selectIdSQL = string.Format("SELECT kpc.parametroId, kpc.parametroKey, kpc.parametroValue FROM dbo.ksParametroConfig kpc WITH(NOLOCK) " +
                    "WHERE parametroId = '{0}'", this.parametroId);

                // The DataTable is used only for its row count; its column values are never read.
                System.Data.DataTable data = d.getDataTable(selectIdSQL, this);

                // One matching row or more gives true, and zero rows gives false.
                if (data.Rows.Count > 0)
                    return true;

                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                d.close();
            }
        }
        #endregion verificadores



    }

    /// <summary>
    /// The property has no XmlElement attribute, so XmlSerializer uses its name aceitePedidoRequest
    /// as the element name.
    /// </summary>
    [XmlRoot(ElementName = "aceitarPedido")]
    public class aceitarPedido
    {
        public AceitePedidoRequest aceitePedidoRequest { get; set; }
    }

    /// <summary>
    /// Wrapper for the login call; the child element name is the property name logarRequest.
    /// </summary>
    [XmlRoot(ElementName = "logar")]
    public class Logar
    {
        public logarRequest logarRequest { get; set; }
    }

    /// <summary>
    /// Wrapper for the protocol call, named like the others by XmlRoot plus the property name.
    /// </summary>
    [XmlRoot(ElementName = "protocolo")]
    public class protocolo
    {
        public protocoloRequest protocoloRequest { get; set; }
    }

    /// <summary>
    /// Wrapper for the order-fetch call; its element name inside the body is set by
    /// ResponseBodyReceberPedidos.
    /// </summary>
    [XmlRoot(ElementName = "receberPedidos")]
    public class receberPedidos
    {
        public ReceberPedidosRequest receberPedidosRequest { get; set; }
    }

    /// <summary>
    /// This class has no XmlRoot; when it is nested in ResponseBodyEntregarNfPedido, the body
    /// property's XmlElement gives it its name and namespace.
    /// </summary>
    public class entregarNfPedido
    {
        public EntregarNfPedidoRequest entregarNfPedidoRequest { get; set; }
    }

    /// <summary>
    /// Property names are lower-case so that, with no attributes, they match the element names
    /// token, chave_nf and data_recebimento exactly.
    /// </summary>
    [Serializable]
    public class EntregarNfPedidoRequest
    {
        public string token { get; set; }
        public string chave_nf { get; set; }
        public string data_recebimento { get; set; }
    }


    //Envelope Response(Resposta)
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeMotivoRecusa : SOAPEnvelope
    {
        /// <summary>
        /// An attribute in the xmlns namespace is written as a namespace declaration, xmlns:dis,
        /// instead of an ordinary attribute.
        /// </summary>
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        /// <summary>
        /// The generic argument picks the operation wrapper, here MotivosRecusaV2, which holds the
        /// request.
        /// </summary>
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyMotivosRecusa<MotivosRecusaV2> body { get; set; }

        /// <summary>
        /// true declares the production URI for the dis prefix, and false declares the development
        /// one; xmlns comes from SOAPEnvelope.
        /// </summary>
        public EnvelopeMotivoRecusa(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }

        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to read an envelope back; this
        /// one adds no dis declaration.
        /// </summary>
        public EnvelopeMotivoRecusa()
        {
        }

    }

    /// <summary>
    /// Same pattern as EnvelopeMotivoRecusa, carrying the payment-methods query.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeFormasPagamento : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyFormasPagamento<formasPagamento> body { get; set; }

        /// <summary>
        /// The flag picks the dis namespace URI in the same way as EnvelopeMotivoRecusa.
        /// </summary>
        public EnvelopeFormasPagamento(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeFormasPagamento()
        {
        }
    }

    /// <summary>
    /// Envelope for refusing an order; its body nests recusarPedido and then RecusarPedidoRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeRecusarPedido : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyRecusarPedido<recusarPedido> body { get; set; }

        public EnvelopeRecusarPedido(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeRecusarPedido()
        {
        }
    }

    /// <summary>
    /// Envelope for delivering an invoice key; its body nests entregarNfPedido and then
    /// EntregarNfPedidoRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeEntregarNfPedido : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyEntregarNfPedido<entregarNfPedido> body { get; set; }

        public EnvelopeEntregarNfPedido(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeEntregarNfPedido()
        {
        }
    }

    /// <summary>
    /// Envelope for invoicing an order; its body nests faturarPedido and then FaturarPedidoRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeFaturarPedido : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyFaturarPedido<faturarPedido> body { get; set; }

        public EnvelopeFaturarPedido(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeFaturarPedido()
        {
        }
    }

    /// <summary>
    /// Envelope for reporting stock; its body nests informarEstoque and then
    /// InformarEstoqueRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeInformarEstoque : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyInformarEstoque<informarEstoque> body { get; set; }

        public EnvelopeInformarEstoque(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeInformarEstoque()
        {
        }
    }

    /// <summary>
    /// Envelope for accepting an order; its body nests aceitarPedido and then AceitePedidoRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeAceitarPedido : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyAceitarPedido<aceitarPedido> body { get; set; }

        public EnvelopeAceitarPedido(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeAceitarPedido()
        {
        }
    }

    /// <summary>
    /// Envelope for the protocol call; its body nests protocolo and then protocoloRequest.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeProtocolo : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyProtocolo<protocolo> body { get; set; }

        public EnvelopeProtocolo(bool AmbienteProdFenvenor)
        {
            if (AmbienteProdFenvenor)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeProtocolo()
        {
        }
    }

    /// <summary>
    /// Login envelope; its constructor parameter is named AmbienteProd but acts the same as
    /// AmbienteProdFenvenor elsewhere.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeLogar : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyLogar<Logar> body { get; set; }

        public EnvelopeLogar(bool AmbienteProd)
        {
            if (AmbienteProd)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeLogar()
        {
        }
    }

    /// <summary>
    /// Envelope for fetching orders, built the same way as EnvelopeLogar.
    /// </summary>
    [XmlType(Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    [XmlRoot(ElementName = "Envelope", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class EnvelopeReceberPedidos : SOAPEnvelope
    {
        [XmlAttribute(AttributeName = "dis", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Dis { get; set; }
        [XmlElement(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
        public ResponseBodyReceberPedidos<receberPedidos> body { get; set; }

        public EnvelopeReceberPedidos(bool AmbienteProd)
        {
            if (AmbienteProd)
            {
                xmlns.Add("dis", "https://api.sinsolution.com.br/api/server/distribuidor");
            }
            else
            {
                xmlns.Add("dis", "http://middleware.sin-dev.com.br/api/server/distribuidor");
            }
        }

        public EnvelopeReceberPedidos()
        {
        }

    }
    #endregion Envelope

    #region responsebody
    //Logar
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyLogar<T>
    {
        /// <summary>
        /// The element namespace is fixed to the production URI in the attribute, whatever flag the
        /// envelope was built with; each ResponseBody* class below does the same.
        /// </summary>
        [XmlElement(ElementName = "logar", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T logar { get; set; }
    }

    //receberPedidos
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyReceberPedidos<T>
    {
        /// <summary>
        /// The element name receberPedidos wraps whatever T is, normally the receberPedidos class.
        /// </summary>
        [XmlElement(ElementName = "receberPedidos", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T receberPedidos { get; set; }
    }


    //protocolo
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyProtocolo<T>
    {
        /// <summary>
        /// Holds the protocolo wrapper under an element of the same name.
        /// </summary>
        [XmlElement(ElementName = "protocolo", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T protocolo { get; set; }
    }

    //aceitarPedido
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyAceitarPedido<T>
    {
        /// <summary>
        /// Holds the aceitarPedido wrapper under an element of the same name.
        /// </summary>
        [XmlElement(ElementName = "aceitarPedido", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T aceitarPedido { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyFaturarPedido<T>
    {
        /// <summary>
        /// Holds the faturarPedido wrapper, which is declared further down without attributes.
        /// </summary>
        [XmlElement(ElementName = "faturarPedido", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T faturarPedido { get; set; }
    }

    //informarEstoque
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyInformarEstoque<T>
    {
        /// <summary>
        /// Holds the informarEstoque wrapper under an element of the same name.
        /// </summary>
        [XmlElement(ElementName = "informarEstoque", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T informarEstoque { get; set; }
    }

    //entregarNfPedido
    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyEntregarNfPedido<T>
    {
        /// <summary>
        /// Names the entregarNfPedido element, since that class has no XmlRoot of its own.
        /// </summary>
        [XmlElement(ElementName = "entregarNfPedido", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T entregarNfPedido { get; set; }
    }

    //faturarPedido
    public class faturarPedido
    {
        /// <summary>
        /// The element name comes from the property name faturarPedidoRequest.
        /// </summary>
        public FaturarPedidoRequest faturarPedidoRequest { get; set; }
    }

    //informarEstoque
    public class informarEstoque
    {
        /// <summary>
        /// The element name comes from the property name informarEstoqueRequest.
        /// </summary>
        public InformarEstoqueRequest informarEstoqueRequest { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyRecusarPedido<T>
    {
        /// <summary>
        /// Holds recusarPedido under an element of the same name.
        /// </summary>
        [XmlElement(ElementName = "recusarPedido", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T recusarPedido { get; set; }
    }

    //recusarPedido
    public class recusarPedido
    {
        /// <summary>
        /// The element name comes from the property name recusarPedidoRequest.
        /// </summary>
        public RecusarPedidoRequest recusarPedidoRequest { get; set; }
    }

    /// <summary>
    /// A single payment method given as id and descricao, both kept as strings.
    /// </summary>
    [XmlRoot(ElementName = "formaPagamento")]
    public class formaPagamento
    {
        [XmlElement(ElementName = "id")]
        public string id { get; set; }
        [XmlElement(ElementName = "descricao")]
        public string descricao { get; set; }
    }

    public class formasPagamento
    {
        /// <summary>
        /// The ElementName matches the property name, so XmlSerializer would write the same XML
        /// without the attribute.
        /// </summary>
        [XmlElement(ElementName = "formasPagamentoRequest")]
        public FormasPagamentoRequest FormasPagamentoRequest { get; set; }
    }

    /// <summary>
    /// A refusal reason; Id is a string, so values are not checked as numbers.
    /// </summary>
    [XmlRoot(ElementName = "motivoRecusa")]
    public class MotivoRecusa
    {
        [XmlElement(ElementName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "descricao")]
        public string Descricao { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusa")]
    public class motivosRecusa
    {
        /// <summary>
        /// XmlElement on a List writes the items as repeated motivoRecusa children with no wrapper
        /// element, so three such children read back as three items.
        /// </summary>
        [XmlElement(ElementName = "motivoRecusa")]
        public List<MotivoRecusa> MotivoRecusa { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusaRequest")]
    public class MotivosRecusaRequest
    {
        /// <summary>
        /// The only field the refusal-reasons request carries.
        /// </summary>
        [XmlElement(ElementName = "token")]
        public string token { get; set; }
    }



    public class MotivosRecusaResponse
    {
        /// <summary>
        /// The older result shape, with a single reason and a status.
        /// </summary>
        [XmlElement(ElementName = "motivosRecusaResult")]
        public MotivosRecusaResult MotivosRecusaResult { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusaResult")]
    public class MotivosRecusaResult
    {
        /// <summary>
        /// A single MotivoRecusa here; the V2 result below holds a list through motivosRecusa
        /// instead.
        /// </summary>
        [XmlElement(ElementName = "motivoRecusa")]
        public MotivoRecusa MotivoRecusa { get; set; }
        [XmlElement(ElementName = "status")]
        public string Status { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusaV2")]
    public class MotivosRecusaV2
    {
        /// <summary>
        /// The child element motivosRecusaRequest holds the token.
        /// </summary>
        [XmlElement(ElementName = "motivosRecusaRequest")]
        public MotivosRecusaRequest motivosRecusaRequest { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusaV2Response")]
    public class MotivosRecusaV2Response
    {
        /// <summary>
        /// Filled when Body.motivosRecusaV2Response is read from a reply.
        /// </summary>
        [XmlElement(ElementName = "motivosRecusaV2Result")]
        public MotivosRecusaV2Result MotivosRecusaV2Result { get; set; }
    }

    [XmlRoot(ElementName = "motivosRecusaV2Result")]
    public class MotivosRecusaV2Result
    {
        /// <summary>
        /// Status and message sit next to the reason list, so a reply can carry an error text as
        /// well as reasons.
        /// </summary>
        [XmlElement(ElementName = "motivosRecusa")]
        public motivosRecusa MotivosRecusa { get; set; }
        [XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// The only field the payment-methods request carries.
    /// </summary>
    [XmlRoot(ElementName = "formasPagamentoRequest")]
    public class FormasPagamentoRequest
    {
        [XmlElement(ElementName = "token")]
        public string token { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyMotivosRecusa<T>
    {
        /// <summary>
        /// The element is motivosRecusaV2, the name of the call, under the fixed production
        /// namespace.
        /// </summary>
        [XmlElement(ElementName = "motivosRecusaV2", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T motivosRecusaV2 { get; set; }
    }

    [XmlRoot(ElementName = "formasPagamentoV2Response")]
    public class FormasPagamentoV2Response
    {
        /// <summary>
        /// Filled when Body.formasPagamentoV2Response is read.
        /// </summary>
        [XmlElement(ElementName = "formasPagamentoV2Result")]
        public FormasPagamentoV2Result formasPagamentoV2Result { get; set; }
    }

    [XmlRoot(ElementName = "formasPagamentoV2Result")]
    public class FormasPagamentoV2Result
    {
        /// <summary>
        /// Its type comes from the Entity namespace, not from this one.
        /// </summary>
        [XmlElement(ElementName = "formasPagamento")]
        public Entity.FormasPagamentoRes formasPagamento { get; set; }
        [XmlElement(ElementName = "status")]
        public string Status { get; set; }
    }

    /// <summary>
    /// Shares the root name formaPagamento with the formaPagamento class and wraps one of them in a
    /// child element of the same name.
    /// </summary>
    [XmlRoot(ElementName = "formaPagamento")]
    public class lstFormasPagamento
    {
        [XmlElement(ElementName = "formaPagamento")]
        public formaPagamento FormaPagamento { get; set; }
    }

    [XmlRoot(ElementName = "Body", Namespace = "http://schemas.xmlsoap.org/soap/envelope/")]
    public class ResponseBodyFormasPagamento<T>
    {
        /// <summary>
        /// The element is formasPagamentoV2, under the fixed production namespace.
        /// </summary>
        [XmlElement(ElementName = "formasPagamentoV2", Namespace = "https://api.sinsolution.com.br/api/server/distribuidor")]
        public T formasPagamentoV2 { get; set; }
    }

    #endregion responsebody

    #region AceitarPedidoResponse

    /// <summary>
    /// Reply to the accept call, reached through Body.AceitarPedidoResponse.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "aceitarPedidoResponse")]
    public class AceitarPedidoResponse
    {
        [XmlElement(ElementName = "aceitarPedidoResult")]
        public AceitarPedidoResult AceitarPedidoResult { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "aceitarPedidoResult")]
    public class AceitarPedidoResult
    {
        /// <summary>
        /// The protocol id is kept as text, as are status and message.
        /// </summary>
        [XmlElement(ElementName = "idProtocolo")]
        public string IdProtocolo { get; set; }
        [XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// The accept request: a token, the order id, the distributor's own order number and the
    /// expected delivery, all as strings.
    /// </summary>
    [XmlRoot(ElementName = "aceitePedidoRequest")]
    public class AceitePedidoRequest
    {
        [XmlElement(ElementName = "token")]
        public string Token { get; set; }
        [XmlElement(ElementName = "id_pedido")]
        public string Id_pedido { get; set; }
        [XmlElement(ElementName = "nro_pedido_distribuidor")]
        public string Nro_pedido_distribuidor { get; set; }
        [XmlElement(ElementName = "previsao_entrega")]
        public string Previsao_entrega { get; set; }
    }
    #endregion AceitarPedidoResponse

    #region ReceberPedidos

    #region Body

    /// <summary>
    /// One class for the body of every reply: XmlSerializer fills only the property whose element
    /// is present and leaves the rest null, so callers must null-check the one they expect.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "Body")]
    public class Body
    {
        [XmlElement(ElementName = "logarResponse")]
        public LogarResponse LogarResponse { get; set; }
        [XmlElement(ElementName = "receberPedidosResponse")]
        public ReceberPedidosResponse ReceberPedidosResponse { get; set; }
        [XmlElement(ElementName = "protocoloResponse")]
        public ProtocoloResponse ProtocoloResponse { get; set; }
        [XmlElement(ElementName = "aceitarPedidoResponse")]
        public AceitarPedidoResponse AceitarPedidoResponse { get; set; }
        [XmlElement(ElementName = "recusarPedidoResponse")]
        public RecusarPedidoResponse RecusarPedidoResponse { get; set; }
        [XmlElement(ElementName = "faturarPedidoResponse")]
        public FaturarPedidoResponse FaturarPedidoResponse { get; set; }
        [XmlElement(ElementName = "entregarNfPedidoResponse")]
        public EntregarNfPedidoResponse EntregarNfPedidoResponse { get; set; }
        [XmlElement(ElementName = "informarEstoqueResponse")]
        public InformarEstoqueResponse InformarEstoqueResponse { get; set; }
        /// <summary>
        /// These two properties use lower-case names, unlike the rest, but ElementName fixes the
        /// XML names anyway.
        /// </summary>
        [XmlElement(ElementName = "formasPagamentoV2Response")]
        public FormasPagamentoV2Response formasPagamentoV2Response { get; set; }
        [XmlElement(ElementName = "motivosRecusaV2Response")]
        public MotivosRecusaV2Response motivosRecusaV2Response { get; set; }
    }

    /// <summary>
    /// Address fields are all strings, so a CEP with a leading zero keeps it.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "endereco")]
    public class Endereco
    {
        [XmlElement(ElementName = "cep")]
        public string Cep { get; set; }
        [XmlElement(ElementName = "logradouro")]
        public string Logradouro { get; set; }
        [XmlElement(ElementName = "numero")]
        public string Numero { get; set; }
        [XmlElement(ElementName = "complemento")]
        public string Complemento { get; set; }
        [XmlElement(ElementName = "bairro")]
        public string Bairro { get; set; }
        [XmlElement(ElementName = "cidade")]
        public string Cidade { get; set; }
        /// <summary>
        /// uf is read as plain text with no length or value check.
        /// </summary>
        [XmlElement(ElementName = "uf")]
        public string Uf { get; set; }
    }
    #endregion Body

    #endregion ReceberPedidos

    #endregion XMLClasse
}
