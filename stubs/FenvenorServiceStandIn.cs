// Stand-in for the supplier's SOAP ordering service, which can't be had here: an HTTP server on a
// loopback port that the UrlFenvenor setting points at. It reads the operation in the request's
// Body by its local name and answers <operation>Response/<operation>Result with prefixes, as a
// SOAP server writes them. Its account, orders, payment methods and refusal reasons come from
// fenvenor-data.xml; tokens, order states, invoices, stock and protocols are kept while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Stubs
{
    public sealed class FenvenorServiceStandIn : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly XElement dados = XElement.Load(Path.Combine(AppContext.BaseDirectory, "fenvenor-data.xml"));
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<string, string> situacaoPedidos = new Dictionary<string, string>();
        private readonly HashSet<string> notasRecebidas = new HashSet<string>();
        private readonly Dictionary<string, int> estoque = new Dictionary<string, int>();
        private readonly List<XElement> protocolos = new List<XElement>();

        /// <summary>The service's address, for the UrlFenvenor setting.</summary>
        public string Url { get; }

        public FenvenorServiceStandIn()
        {
            TcpListener porta = new TcpListener(IPAddress.Loopback, 0);
            porta.Start();
            string prefixo = "http://127.0.0.1:" + ((IPEndPoint)porta.LocalEndpoint).Port + "/";
            porta.Stop();
            listener.Prefixes.Add(prefixo);
            listener.Start();
            Url = prefixo + "api/server/distribuidor";
            Task.Run(Atender);
        }

        public void Dispose() => listener.Close();

        private void Atender()
        {
            while (true)
            {
                HttpListenerContext contexto;
                try { contexto = listener.GetContext(); }
                catch (Exception) { return; }
                string corpo = new StreamReader(contexto.Request.InputStream, contexto.Request.ContentEncoding).ReadToEnd();
                XElement resposta;
                try
                {
                    XElement operacao = XDocument.Parse(corpo).Root.Element(Soap + "Body").Elements().First();
                    string nome = operacao.Name.LocalName;
                    resposta = new XElement(operacao.Name.Namespace + (nome + "Response"),
                        new XElement(nome + "Result", Responder(nome, operacao)));
                }
                catch (Exception ex)
                {
                    contexto.Response.StatusCode = 500;
                    resposta = new XElement(Soap + "Fault", new XElement("faultcode", "SOAP-ENV:Client"), new XElement("faultstring", ex.Message));
                }
                XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "SOAP-ENV", Soap.NamespaceName),
                    new XElement(Soap + "Body", resposta));
                if (resposta.Name.Namespace != Soap)
                    envelope.Add(new XAttribute(XNamespace.Xmlns + "ns1", resposta.Name.NamespaceName));
                byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
                contexto.Response.ContentType = "text/xml; charset=utf-8";
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        private object[] Responder(string nome, XElement operacao)
        {
            string Valor(string elemento) => (string)operacao.Descendants().FirstOrDefault(e => e.Name.LocalName == elemento);

            if (nome == "logar")
            {
                if (Valor("email") != (string)dados.Element("conta").Element("email") || Valor("pwd") != (string)dados.Element("conta").Element("pwd"))
                    return Erro("E-mail ou senha inválidos");
                string token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                return Ok(new XElement("token", token));
            }
            if (!tokens.Contains(Valor("token") ?? string.Empty))
                return Erro("Token inválido ou expirado");

            string idPedido = Valor("id_pedido");
            switch (nome)
            {
                case "receberPedidos":
                    return Ok(new XElement("pedidos", dados.Element("pedidos").Elements().Where(p => !situacaoPedidos.ContainsKey((string)p.Element("cod_pedido")))));
                case "formasPagamentoV2":
                    return Ok(dados.Element("formasPagamento"));
                case "motivosRecusaV2":
                    return Ok(dados.Element("motivosRecusa"));
                case "aceitarPedido":
                case "recusarPedido":
                    XElement erroPedido = RegraPedidoPendente(idPedido);
                    if (erroPedido == null && nome == "recusarPedido" && !dados.Element("motivosRecusa").Elements().Any(m => (string)m.Element("id") == Valor("idMotivo")))
                        erroPedido = ProtocoloErro("3", "Motivo de recusa inexistente");
                    if (erroPedido == null)
                        situacaoPedidos[idPedido] = nome == "aceitarPedido" ? "ACEITO" : "RECUSADO";
                    return Protocolo("idProtocolo", erroPedido);
                case "faturarPedido":
                    string chave = Valor("chNFe");
                    if (!situacaoPedidos.TryGetValue(idPedido ?? string.Empty, out string situacao) || situacao != "ACEITO")
                        return Protocolo("id", ProtocoloErro("4", "Pedido " + idPedido + " não foi aceito"));
                    if (string.IsNullOrEmpty(chave))
                        return Protocolo("id", ProtocoloErro("5", "nf_xml sem chNFe"));
                    notasRecebidas.Add(chave);
                    situacaoPedidos[idPedido] = "FATURADO";
                    return Protocolo("id", null);
                case "entregarNfPedido":
                    return Protocolo("idProtocolo", notasRecebidas.Contains(Valor("chave_nf") ?? string.Empty) ? null : ProtocoloErro("6", "Nota fiscal não recebida"));
                case "informarEstoque":
                    foreach (XElement item in operacao.Descendants().Where(e => e.Name.LocalName == "itemEstoque"))
                    {
                        string Item(string elemento) => (string)item.Elements().First(e => e.Name.LocalName == elemento);
                        estoque[Valor("cnpj") + "|" + Item("ean") + "|" + Item("lote")] = int.Parse(Item("quantidade"));
                    }
                    return Protocolo("idProtocolo", null);
                case "protocolo":
                    if (!int.TryParse(Valor("idProtocolo"), out int numero) || numero < 1 || numero > protocolos.Count)
                        return Erro("Protocolo " + Valor("idProtocolo") + " inexistente");
                    XElement erro = protocolos[numero - 1];
                    return Ok(new XElement("statusProtocolo", erro == null ? "PROCESSADO" : "REJEITADO"),
                        erro == null ? null : new XElement("erros", erro));
                default:
                    throw new InvalidOperationException("Operação desconhecida: " + nome);
            }
        }

        private static object[] Ok(params object[] conteudo) => conteudo.Append(new XElement("status", "OK")).ToArray();

        private static object[] Erro(string mensagem) => new object[] { new XElement("status", "ERRO"), new XElement("message", mensagem) };

        private static XElement ProtocoloErro(string codigo, string mensagem) =>
            new XElement("protocoloErro", new XElement("codigo", codigo), new XElement("mensagem", mensagem));

        /// <summary>The error for an order that does not exist or is no longer pending, else null.</summary>
        private XElement RegraPedidoPendente(string idPedido)
        {
            if (!dados.Element("pedidos").Elements().Any(p => (string)p.Element("cod_pedido") == idPedido))
                return ProtocoloErro("1", "Pedido " + idPedido + " inexistente");
            return situacaoPedidos.ContainsKey(idPedido) ? ProtocoloErro("2", "Pedido " + idPedido + " não está pendente") : null;
        }

        /// <summary>Records a protocol with its error (null when the request kept the rules).</summary>
        private object[] Protocolo(string elemento, XElement erro)
        {
            protocolos.Add(erro);
            return Ok(new XElement(elemento, protocolos.Count));
        }
    }
}
