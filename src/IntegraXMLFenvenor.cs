/*
 * Declares the classes that XmlSerializer maps to and from the request and reply elements of the
 * order operations. Attributes fix most element names; a public property without one is written
 * under its own name, which is how FaturarPedidoRequest, protocoloRequest, ReceberPedidosRequest
 * and PedidoFenvenor.TipoPedido get theirs. Replies are reached from Envelope.Body through each
 * Response class to its Result. Order data nests from Pedidos down to PedidoFenvenor, Itens and
 * PedidoItemFenvenor. Faturamento keeps amounts and dates as strings, while item amounts are
 * decimals parsed by XML schema rules.
 */
using System;
using System.Collections.Generic;

namespace IntegracaoFenvenor
{
    /// <summary>
    /// XmlRoot applies only when this type is serialized on its own; as a member, its element name
    /// comes from the parent's XmlElement attribute. IntegraFenvenor.EntregarNfPedido reads its
    /// single child.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "entregarNfPedidoResponse")]
    public class EntregarNfPedidoResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "entregarNfPedidoResult")]
        public EntregarNfPedidoResult EntregarNfPedidoResult { get; set; }
    }
    /// <summary>
    /// IdProtocolo arrives as text, so it must be converted to int before it can be sent in
    /// protocoloRequest.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "entregarNfPedidoResult")]
    public class EntregarNfPedidoResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "idProtocolo")]
        public string IdProtocolo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }

    /// <summary>
    /// Util.Deserializar is given this type as the root for every reply. Body has no attribute, so
    /// it maps to an element named Body, and Body's members decide which operation's response can
    /// be read.
    /// </summary>
    [System.Serializable]
    public class Envelope
    {
        public Body Body { get; set; }
    }

    /// <summary>
    /// Holds one protocoloErro rather than a list, so a protocol reply is read with a single code
    /// and message.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "erros")]
    public class Erros
    {
        [System.Xml.Serialization.XmlElement(ElementName = "protocoloErro")]
        public ProtocoloErro ProtocoloErro { get; set; }
    }
    /// <summary>
    /// Every value, including dates and amounts, is kept as the text received, with no parsing or
    /// format check.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "faturamento")]
    public class Faturamento
    {
        [System.Xml.Serialization.XmlElement(ElementName = "idFormaPagamento")]
        public string IdFormaPagamento { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "faturarPara")]
        public string FaturarPara { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "dataFaturamento")]
        public string DataFaturamento { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "cpfCnpj")]
        public string CpfCnpj { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "email")]
        public string Email { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorProdutos")]
        public string ValorProdutos { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorDescontos")]
        public string ValorDescontos { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorTotal")]
        public string ValorTotal { get; set; }
    }
    /// <summary>
    /// Has no XML attributes, so its elements are named token, id_pedido and nf_xml after the
    /// properties. FaturarPedido searches for the literal &lt;nf_xml&gt; tag, so renaming nf_xml,
    /// or giving it another element name, would leave the invoice escaped.
    /// </summary>
    [System.Serializable]
    public class FaturarPedidoRequest
    {
        public string token { get; set; }
        public string id_pedido { get; set; }
        /// <summary>
        /// After unescaping, this text becomes part of the posted document, so it has to be
        /// well-formed markup.
        /// </summary>
        public string nf_xml { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "faturarPedidoResponse")]
    public class FaturarPedidoResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "faturarPedidoResult")]
        public FaturarPedidoResult FaturarPedidoResult { get; set; }
    }
    /// <summary>
    /// Unlike the delivery, stock and refusal replies, this one reports Id rather than IdProtocolo.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "faturarPedidoResult")]
    public class FaturarPedidoResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "id")]
        public string Id { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }
    /// <summary>
    /// The token is sent with each stock update, alongside the Cnpj and the stock lines.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "informarEstoqueRequest")]
    public class InformarEstoqueRequest
    {
        [System.Xml.Serialization.XmlElement(ElementName = "token")]
        public string Token { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "cnpj")]
        public string Cnpj { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "itensEstoque")]
        public ItensEstoque ItensEstoque { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "informarEstoqueResponse")]
    public class InformarEstoqueResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "informarEstoqueResult")]
        public InformarEstoqueResult InformarEstoqueResult { get; set; }
    }
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "informarEstoqueResult")]
    public class InformarEstoqueResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "idProtocolo")]
        public string IdProtocolo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }
    /// <summary>
    /// Quantidade is an int here, unlike the string quantity of PedidoItemFenvenor, so it is
    /// written as plain digits such as 5; this type does not reject a negative count.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "itemEstoque")]
    public class ItemEstoque
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ean")]
        public string Ean { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "lote")]
        public string Lote { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "quantidade")]
        public int Quantidade { get; set; }
    }
    /// <summary>
    /// XmlElement on a list writes one pedidoItem element per entry directly under itens, with no
    /// extra wrapper, e.g.
    /// &lt;itens&gt;&lt;pedidoItem&gt;…&lt;/pedidoItem&gt;&lt;pedidoItem&gt;…&lt;/pedidoItem&gt;&lt;/itens&gt;.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "itens")]
    public class Itens
    {
        [System.Xml.Serialization.XmlElement(ElementName = "pedidoItem")]
        public List<PedidoItemFenvenor> PedidoItem { get; set; }
    }
    /// <summary>
    /// Uses the same list mapping as Itens: each ItemEstoque becomes one itemEstoque element
    /// directly inside itensEstoque.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "itensEstoque")]
    public class ItensEstoque
    {
        [System.Xml.Serialization.XmlElement(ElementName = "itemEstoque")]
        public List<ItemEstoque> ItemEstoque { get; set; }
    }
    /// <summary>
    /// Sent by Logar; the password is serialized as plain element text inside the envelope.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "logarRequest")]
    public class logarRequest
    {
        [System.Xml.Serialization.XmlElement(ElementName = "email")]
        public string email { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "pwd")]
        public string pwd { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "idProjeto")]
        public string idProjeto { get; set; }

    }
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "logarResponse")]
    public class LogarResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "logarResult")]
        public LogarResult LogarResult { get; set; }
    }
    /// <summary>
    /// IntegraFenvenor.Logar uses these lower-case properties as they stand and fills status and
    /// message itself when the call fails.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "logarResult")]
    public class LogarResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "token")]
        public string token { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string message { get; set; }
    }
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "medico")]
    public class Medico
    {
        [System.Xml.Serialization.XmlElement(ElementName = "idMedico")]
        public string IdMedico { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "nome")]
        public string Nome { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "crm")]
        public string Crm { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "ufCrm")]
        public string UfCrm { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "cpf")]
        public string Cpf { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "categoria")]
        public string Categoria { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "especialidade")]
        public string Especialidade { get; set; }
    }
    /// <summary>
    /// One order from the receberPedidos reply. XmlSerializer cannot read an empty or non-numeric
    /// cod_pedido into the int Cod_pedido.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "pedido")]
    public class PedidoFenvenor
    {
        [System.Xml.Serialization.XmlElement(ElementName = "cod_pedido")]
        public int Cod_pedido { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "idDistribuidor")]
        public string IdDistribuidor { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "consultor")]
        public string Consultor { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "endereco")]
        public Endereco Endereco { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "itens")]
        public Itens Itens { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "faturamento")]
        public Faturamento Faturamento { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "clinica")]
        public Clinica Clinica { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "medico")]
        public Medico Medico { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "observacoes")]
        public string Observacoes { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "data_hora_criacao")]
        public string Data_hora_criacao { get; set; }
        /// <summary>
        /// Has no XML attribute, so it maps to an element named TipoPedido and stays null when the
        /// reply has no such element.
        /// </summary>
        public string TipoPedido { get; set; }
    }

    /// <summary>
    /// Quantidade stays a string, while the four amounts are decimals read in XML schema form:
    /// '12.50' parses, but '12,50' with a comma does not.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "pedidoItem")]
    public class PedidoItemFenvenor
    {
        [System.Xml.Serialization.XmlElement(ElementName = "ean")]
        public string Ean { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "idProduto")]
        public string IdProduto { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "descricao")]
        public string Descricao { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "quantidade")]
        public string Quantidade { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorUnitario")]
        public decimal ValorUnitario { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "taxaDesconto")]
        public decimal TaxaDesconto { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorDesconto")]
        public decimal ValorDesconto { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "valorTotal")]
        public decimal ValorTotal { get; set; }
    }
    /// <summary>
    /// Each pedido element in the reply adds one PedidoFenvenor to this list.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "pedidos")]
    public class Pedidos
    {
        [System.Xml.Serialization.XmlElement(ElementName = "pedido")]
        public List<PedidoFenvenor> pedido { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "protocoloErro")]
    public class ProtocoloErro
    {
        [System.Xml.Serialization.XmlElement(ElementName = "codigo")]
        public string Codigo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "mensagem")]
        public string Mensagem { get; set; }
    }
    /// <summary>
    /// idProtocolo is an int, so a protocol number taken from a result's string IdProtocolo has to
    /// be converted first, e.g. "123" to 123.
    /// </summary>
    [System.Serializable]
    public class protocoloRequest
    {
        public string token { get; set; }
        public int idProtocolo { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "protocoloResponse")]
    public class ProtocoloResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "protocoloResult")]
        public ProtocoloResult ProtocoloResult { get; set; }
    }
    /// <summary>
    /// Erros stays null when the reply has no erros element, so check it before reading the error
    /// code.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "protocoloResult")]
    public class ProtocoloResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "statusProtocolo")]
        public string StatusProtocolo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "erros")]
        public Erros Erros { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }
    /// <summary>
    /// Only the token is sent; this type passes no filter to receberPedidos.
    /// </summary>
    [System.Serializable]
    public class ReceberPedidosRequest
    {
        public string token { get; set; }
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "receberPedidosResponse")]
    public class ReceberPedidosResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "receberPedidosResult")]
        public ReceberPedidosResult receberPedidosResult { get; set; }
    }
    /// <summary>
    /// status and message are lower case here, as in LogarResult, while most other results use
    /// Status and Message.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "receberPedidosResult")]
    public class ReceberPedidosResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "pedidos")]
        public Pedidos pedidos { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string message { get; set; }
    }
    /// <summary>
    /// All four fields are strings, so the ids and idMotivo are sent exactly as given.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "recusarPedidoRequest")]
    public class RecusarPedidoRequest
    {
        [System.Xml.Serialization.XmlElement(ElementName = "token")]
        public string token { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "id_pedido")]
        public string id_pedido { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "nro_pedido_distribuidor")]
        public string nro_pedido_distribuidor { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "idMotivo")]
        public string idMotivo { get; set; }
    }
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "recusarPedidoResponse")]
    public class RecusarPedidoResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "recusarPedidoResult")]
        public RecusarPedidoResult RecusarPedidoResult { get; set; }
    }
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot(ElementName = "recusarPedidoResult")]
    public class RecusarPedidoResult
    {
        [System.Xml.Serialization.XmlElement(ElementName = "idProtocolo")]
        public string IdProtocolo { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "status")]
        public string Status { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "message")]
        public string Message { get; set; }
    }
}
