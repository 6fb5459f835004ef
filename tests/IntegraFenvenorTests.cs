/*
 * Tests IntegraFenvenor against FenvenorServiceStandIn on a loopback port, with a new SQLite
 * settings database for each test. Each test first logs in for a token and then drives one
 * operation. Accept, refuse, invoice, delivery and stock calls answer only with a protocol number,
 * so the outcome is read back through Protocolo as PROCESSADO or REJEITADO. The service keeps
 * order states, invoice keys and protocols in memory, so earlier calls in a test change later
 * answers. xUnit builds a new instance for each test, so tests share none of that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using Xunit;

namespace IntegracaoFenvenor.Tests
{
    /// <summary>
    /// Each test gets a new settings database and a new service stand-in, saved as the settings
    /// screen does, and calls the library as the order service does.
    /// </summary>
    public class IntegraFenvenorTests : IDisposable
    {
        private const string Email = "compras@distribuidora.example";
        private const string Senha = "Pão-de-Açúcar 2026";

        /// <summary>
        /// As a field initializer this runs before the constructor, so the service already has its
        /// port and Url when the constructor saves that URL as a setting.
        /// </summary>
        private readonly FenvenorServiceStandIn servico = new FenvenorServiceStandIn();
        private readonly IntegraFenvenor integra = new IntegraFenvenor();

        public IntegraFenvenorTests()
        {
            // Banco.Novo replaces the static connection string, so the rows saved below go into
            // this test's new database.
            Banco.Novo();
            new ParametrosConfig { parametroId = 1, parametroKey = "UrlFenvenor", parametroValue = servico.Url }.Incluir();
            new ParametrosConfig { parametroId = 2, parametroKey = "AmbienteProdFenvenor", parametroValue = "False" }.Incluir();
        }

        public void Dispose() => servico.Dispose();

        /// <summary>
        /// Each call opens a new session, and the service keeps every token it has issued as valid.
        /// </summary>
        private string Token() => integra.Logar(new logarRequest { email = Email, pwd = Senha, idProjeto = "1" }).token;

        /// <summary>
        /// int.Parse throws on a null or non-numeric id, so a call that returned no protocol number
        /// fails here rather than at an assertion.
        /// </summary>
        private ProtocoloResult Protocolo(string token, string id) =>
            integra.Protocolo(new protocoloRequest { token = token, idProtocolo = int.Parse(id) });

        private string Aceitar(string token, string pedido) =>
            integra.AceitarPedido(new AceitePedidoRequest { Token = token, Id_pedido = pedido, Nro_pedido_distribuidor = "D-" + pedido, Previsao_entrega = "2026-12-20" }).IdProtocolo;

        [Fact]
        public void Logar_SenhaAcentuadaChegaIntacta_DevolveToken()
        {
            LogarResult result = integra.Logar(new logarRequest { email = Email, pwd = Senha, idProjeto = "1" });
            Assert.Equal("OK", result.status);
            // The service issues tokens as a GUID formatted with "N", which is 32 characters;
            // login succeeds only if the accented password arrives unchanged and matches
            // fenvenor-data.xml.
            Assert.Equal(32, result.token.Length);
        }

        [Fact]
        public void Logar_SenhaErrada_DevolveErro()
        {
            LogarResult result = integra.Logar(new logarRequest { email = Email, pwd = "errada", idProjeto = "1" });
            Assert.Equal("ERRO", result.status);
            Assert.Contains("senha", result.message);
            Assert.Null(result.token);
        }

        [Fact]
        public void Logar_SemUrlFenvenor_DevolveErroSemLancar()
        {
            // Deleting id 1 removes UrlFenvenor; Logar is expected to report ERRO rather than
            // throw.
            new ParametrosConfig { parametroId = 1 }.Deletar();
            Assert.Equal("ERRO", integra.Logar(new logarRequest { email = Email, pwd = Senha }).status);
        }

        [Fact]
        public void SemAmbienteProdFenvenor_OutraChamadaLanca()
        {
            // Deleting id 2 removes AmbienteProdFenvenor; unlike a missing URL, this is expected
            // to make ReceberPedidos throw.
            new ParametrosConfig { parametroId = 2 }.Deletar();
            Assert.Throws<Exception>(() => integra.ReceberPedidos(new ReceberPedidosRequest { token = "x" }));
        }

        [Fact]
        public void ReceberPedidos_DevolveOsPendentesCompletos()
        {
            string token = Token();
            // Accepting 5002 gives that order a state, so the service leaves it out of the pending
            // list and the expected ids go from 5001 to 5003.
            Aceitar(token, "5002");
            ReceberPedidosResult result = integra.ReceberPedidos(new ReceberPedidosRequest { token = token });
            Assert.Equal("OK", result.status);
            Assert.Equal(new[] { 5001, 5003 }, result.pedidos.pedido.Select(p => p.Cod_pedido));
            PedidoFenvenor pedido = result.pedidos.pedido[0];
            Assert.Equal(2, pedido.Itens.PedidoItem.Count);
            Assert.Equal(450.00m, pedido.Itens.PedidoItem[0].ValorUnitario);
            Assert.Equal("São Paulo", pedido.Endereco.Cidade);
            Assert.Equal("935.00", pedido.Faturamento.ValorTotal);
            Assert.Equal("Clínica Estética Jardins Ltda", pedido.Clinica.Razao_social);
            Assert.Equal("Dra. Luíza Araújo", pedido.Medico.Nome);
            Assert.Equal("NORMAL", pedido.TipoPedido);
        }

        [Fact]
        public void AceitarPedido_ProtocoloProcessado_SegundoAceiteRejeitado()
        {
            string token = Token();
            string primeiro = Aceitar(token, "5001");
            // The second accept of the same order still gets a protocol number; the rejection,
            // code 2 for an order no longer pending, shows only when that protocol is queried.
            string segundo = Aceitar(token, "5001");
            Assert.Equal("PROCESSADO", Protocolo(token, primeiro).StatusProtocolo);
            ProtocoloResult rejeitado = Protocolo(token, segundo);
            Assert.Equal("REJEITADO", rejeitado.StatusProtocolo);
            Assert.Equal("2", rejeitado.Erros.ProtocoloErro.Codigo);
        }

        [Fact]
        public void RecusarPedido_MotivoValidoProcessado_MotivoInexistenteRejeitado()
        {
            string token = Token();
            // Motive 99 is not in the service's list, so this refusal is rejected and 5003 stays
            // pending, which lets the second refusal with motive 1 be processed.
            RecusarPedidoResult recusa = integra.RecusarPedido(new RecusarPedidoRequest { token = token, id_pedido = "5003", nro_pedido_distribuidor = "D-5003", idMotivo = "99" });
            Assert.Equal("Motivo de recusa inexistente", Protocolo(token, recusa.IdProtocolo).Erros.ProtocoloErro.Mensagem);
            recusa = integra.RecusarPedido(new RecusarPedidoRequest { token = token, id_pedido = "5003", nro_pedido_distribuidor = "D-5003", idMotivo = "1" });
            Assert.Equal("PROCESSADO", Protocolo(token, recusa.IdProtocolo).StatusProtocolo);
            Assert.DoesNotContain(integra.ReceberPedidos(new ReceberPedidosRequest { token = token }).pedidos.pedido, p => p.Cod_pedido == 5003);
        }

        [Fact]
        public void MotivosRecusa_DevolveALista()
        {
            MotivosRecusaV2Result result = integra.MotivosRecusa(new MotivosRecusaRequest { token = Token() });
            Assert.Equal("OK", result.Status);
            Assert.Equal(new[] { "1", "2", "3" }, result.MotivosRecusa.MotivoRecusa.Select(m => m.Id));
            Assert.Equal("Produto sem estoque", result.MotivosRecusa.MotivoRecusa[0].Descricao);
        }

        [Fact]
        public void FormasPagamento_DevolveALista()
        {
            FormasPagamentoV2Result result = integra.FormasPagamento(new FormasPagamentoRequest { token = Token() });
            Assert.Equal("OK", result.Status);
            Assert.Equal(new[] { "Boleto bancário", "Cartão de crédito", "Depósito em conta" }, result.formasPagamento.formaPagamento.Select(f => f.descricao));
        }

        [Fact]
        public void FaturarPedido_NotaComoElementos_EntregarNfPedidoPelaChave()
        {
            string token = Token();
            Aceitar(token, "5001");
            // Invoicing needs the order to be accepted first; the service finds chNFe among the
            // request's elements, so nf_xml must reach it as markup and not as escaped text.
            FaturarPedidoResult fatura = integra.FaturarPedido(new FaturarPedidoRequest { token = token, id_pedido = "5001", nf_xml = "<nfeProc><protNFe><infProt><chNFe>35261212345678000195550010000012341000012345</chNFe></infProt></protNFe></nfeProc>" });
            Assert.Equal("PROCESSADO", Protocolo(token, fatura.Id).StatusProtocolo);
            EntregarNfPedidoResult entrega = integra.EntregarNfPedido(new EntregarNfPedidoRequest { token = token, chave_nf = "35261212345678000195550010000012341000012345", data_recebimento = "2026-12-14" });
            Assert.Equal("PROCESSADO", Protocolo(token, entrega.IdProtocolo).StatusProtocolo);
            // Only nf_xml travels as markup: an order number written between angle brackets stays text.
            FaturarPedidoResult outra = integra.FaturarPedido(new FaturarPedidoRequest { token = token, id_pedido = "<5002>", nf_xml = "<nfeProc/>" });
            // No order "<5002>" has been accepted, and the message must repeat the id with its
            // brackets, showing that it travelled as text.
            Assert.Equal("Pedido <5002> não foi aceito", Protocolo(token, outra.Id).Erros.ProtocoloErro.Mensagem);
        }

        [Fact]
        public void InformarEstoque_DevolveProtocoloProcessado()
        {
            string token = Token();
            // The service stores each item under CNPJ, EAN and batch and rejects none, so a
            // PROCESSADO protocol shows that every item field arrived readable.
            InformarEstoqueResult result = integra.InformarEstoque(new InformarEstoqueRequest
            {
                Token = token,
                Cnpj = "12345678000195",
                ItensEstoque = new ItensEstoque { ItemEstoque = new List<ItemEstoque> { new ItemEstoque { Ean = "7891234567895", Lote = "L-2026A", Quantidade = 40 } } }
            });
            Assert.Equal("OK", result.Status);
            Assert.Equal("PROCESSADO", Protocolo(token, result.IdProtocolo).StatusProtocolo);
        }

        [Fact]
        public void Protocolo_Inexistente_DevolveErro()
        {
            // No protocol has been recorded in this test, so 42 is out of range and the answer is
            // ERRO with the number in the message.
            ProtocoloResult result = Protocolo(Token(), "42");
            Assert.Equal("ERRO", result.Status);
            Assert.Contains("42", result.Message);
        }

        [Fact]
        public void ExecutePostSoap_StatusDeErro_DevolveOCorpoDoErro()
        {
            // An envelope with no Body makes the service answer HTTP 500 with a SOAP Fault;
            // ExecutePostSoap is expected to return that body instead of throwing.
            string retorno = Util.ExecutePostSoap(servico.Url, "<Envelope/>", "#nada", ContentType.TextXml, Charset.UTF_8);
            Assert.Contains("Fault", retorno);
            Assert.Contains("faultstring", retorno);
        }
    }
}
