/*
 * Sends each supported order operation to a SOAP endpoint and returns the typed result read from
 * the reply. Every public method follows the same path. It reads the endpoint URL and the
 * production flag through GetParametroValue, wraps the caller's request in its operation element,
 * and places that in an envelope built with the flag. It then serializes with Util.ReturnXMLSoap,
 * posts with Util.ExecutePostSoap under an action of '#' plus the operation name, deserializes the
 * reply as Envelope, and walks Body down to the operation's Response and Result. The class has no
 * fields, so calls share only the stored parameters. Failures surface as a plain Exception, except
 * in Logar.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace IntegracaoFenvenor
{
    public class IntegraFenvenor
    {
        #region Aceitar Pedido
        /// <summary>
        /// The value read through Body.AceitarPedidoResponse.AceitarPedidoResult replaces the empty
        /// result created first, so whatever that path yields is returned. A missing Body or
        /// response element raises a NullReferenceException inside the try, which ends in the
        /// rethrow below.
        /// </summary>
        public AceitarPedidoResult AceitarPedido(AceitePedidoRequest AceitarPedido)
        {
            AceitarPedidoResult result = new AceitarPedidoResult();
            try
            {
                // GetParametroValue returns string.Empty when the key has no row, so Trim never
                // sees null here; an absent key gives an empty URL rather than an exception at
                // this line.
                string url = GetParametroValue("UrlFenvenor").Trim();
                // bool.Parse accepts only 'true' or 'false' in any letter case, with surrounding
                // white space allowed. An absent key gives an empty string, which throws
                // FormatException before any request is built.
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var aceitarPedido = new aceitarPedido() { aceitePedidoRequest = AceitarPedido };
                EnvelopeAceitarPedido bodyaceitarPedido = new EnvelopeAceitarPedido(ambienteProd);
                bodyaceitarPedido.body = new ResponseBodyAceitarPedido<aceitarPedido>() { aceitarPedido = aceitarPedido };
                string xmlEnv = Util.ReturnXMLSoap(bodyaceitarPedido, true);
                // Each method pairs its action with the element of the same name that it placed in
                // the body, here '#aceitarPedido' with the aceitarPedido wrapper.
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#aceitarPedido", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.AceitarPedidoResponse.AceitarPedidoResult;
            }
            catch (System.Exception ex)
            {

                // The error is rebuilt as a plain System.Exception whose message is the original
                // message followed directly by its stack trace, with no separator and no inner
                // exception. Callers therefore cannot catch by the original exception type.
                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region Entregar Pedido
        public EntregarNfPedidoResult EntregarNfPedido(EntregarNfPedidoRequest EntregarNfPedido)
        {
            EntregarNfPedidoResult result = new EntregarNfPedidoResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var entregarNfPedido = new entregarNfPedido() { entregarNfPedidoRequest = EntregarNfPedido };
                EnvelopeEntregarNfPedido bodyentregarNfPedido = new EnvelopeEntregarNfPedido(ambienteProd);
                bodyentregarNfPedido.body = new ResponseBodyEntregarNfPedido<entregarNfPedido>() { entregarNfPedido = entregarNfPedido };
                string xmlEnv = Util.ReturnXMLSoap(bodyentregarNfPedido, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#entregarNfPedido", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.EntregarNfPedidoResponse.EntregarNfPedidoResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region Faturar Pedido
        /// <summary>
        /// Posts an invoice for an order. Unlike the other operations, the serialized text is
        /// rewritten before sending, so the invoice in nf_xml goes out as markup.
        /// </summary>
        public FaturarPedidoResult FaturarPedido(FaturarPedidoRequest FaturarPedido)
        {
            FaturarPedidoResult result = new FaturarPedidoResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var faturarPedido = new faturarPedido() { faturarPedidoRequest = FaturarPedido };
                EnvelopeFaturarPedido bodyfaturarPedido = new EnvelopeFaturarPedido(ambienteProd);
                bodyfaturarPedido.body = new ResponseBodyFaturarPedido<faturarPedido>() { faturarPedido = faturarPedido };
                // The rewrite after this step matches only the literal tag <nf_xml>, so it depends
                // on the name the nf_xml property serializes to. Singleline lets the match span a
                // multi-line invoice, the lazy match stops at the first </nf_xml>, and only &lt;
                // and &gt; are restored, so &amp; and &quot; stay escaped. For example,
                // <nf_xml>&lt;NFe&gt;1&lt;/NFe&gt;</nf_xml> is sent as
                // <nf_xml><NFe>1</NFe></nf_xml>.
                string xmlEnv = Util.ReturnXMLSoap(bodyfaturarPedido, true);
                // The serializer escapes the invoice XML carried in nf_xml as text. Turning "&lt;"
                // and "&gt;" back into "<" and ">" inside nf_xml alone makes the invoice travel as
                // real child elements, while the other fields stay text.
                xmlEnv = Regex.Replace(xmlEnv, "(?<=<nf_xml>).*?(?=</nf_xml>)", m => m.Value.Replace("&lt;", "<").Replace("&gt;", ">"), RegexOptions.Singleline);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#faturarPedido", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.FaturarPedidoResponse.FaturarPedidoResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region Forma PAgamento
        /// <summary>
        /// Uses the V2 operation. The caller's FormasPagamentoRequest goes into the
        /// formasPagamentoV2 body member, the action is '#formasPagamentoV2', and the reply is read
        /// from Body.formasPagamentoV2Response, whose member names begin in lower case.
        /// </summary>
        public FormasPagamentoV2Result FormasPagamento(FormasPagamentoRequest FormaPagamento)
        {
            FormasPagamentoV2Result result = new FormasPagamentoV2Result();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var formasPagamento = new formasPagamento() { FormasPagamentoRequest = FormaPagamento };
                EnvelopeFormasPagamento bodyformasPagamento = new EnvelopeFormasPagamento(ambienteProd);
                bodyformasPagamento.body = new ResponseBodyFormasPagamento<formasPagamento>() { formasPagamentoV2 = formasPagamento };
                string xmlEnv = Util.ReturnXMLSoap(bodyformasPagamento, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#formasPagamentoV2", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.formasPagamentoV2Response.formasPagamentoV2Result;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region MotivoRecusa
        /// <summary>
        /// Works the same way as FormasPagamento. It uses action '#motivosRecusaV2' and body member
        /// motivosRecusaV2, and reads the reply from
        /// Body.motivosRecusaV2Response.MotivosRecusaV2Result.
        /// </summary>
        public MotivosRecusaV2Result MotivosRecusa(MotivosRecusaRequest MotivosRecusa)
        {
            MotivosRecusaV2Result result = new MotivosRecusaV2Result();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var motivorecusaV2 = new MotivosRecusaV2() { motivosRecusaRequest = MotivosRecusa };
                EnvelopeMotivoRecusa bodymotivorecusaV2 = new EnvelopeMotivoRecusa(ambienteProd);
                bodymotivorecusaV2.body = new ResponseBodyMotivosRecusa<MotivosRecusaV2>() { motivosRecusaV2 = motivorecusaV2 };
                string xmlEnv = Util.ReturnXMLSoap(bodymotivorecusaV2, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#motivosRecusaV2", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.motivosRecusaV2Response.MotivosRecusaV2Result;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region Informar Estoque
        /// <summary>
        /// The request's ItensEstoque list is serialized as repeated itemEstoque elements. The
        /// reply is read from Body.InformarEstoqueResponse.InformarEstoqueResult.
        /// </summary>
        public InformarEstoqueResult InformarEstoque(InformarEstoqueRequest InformarEstoque)
        {
            InformarEstoqueResult result = new InformarEstoqueResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var informarEstoque = new informarEstoque() { informarEstoqueRequest = InformarEstoque };
                EnvelopeInformarEstoque bodyinformarEstoque = new EnvelopeInformarEstoque(ambienteProd);
                bodyinformarEstoque.body = new ResponseBodyInformarEstoque<informarEstoque>() { informarEstoque = informarEstoque };
                string xmlEnv = Util.ReturnXMLSoap(bodyinformarEstoque, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#informarEstoque", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.InformarEstoqueResponse.InformarEstoqueResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region logar
        /// <summary>
        /// Unlike the other operations, this one does not throw on failure. Any exception,
        /// including a FormatException from the production flag, becomes a result with status
        /// 'ERRO', so callers must check status before using the token.
        /// </summary>
        public LogarResult Logar(logarRequest Login)
        {
            LogarResult result = new LogarResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var logar = new Logar() { logarRequest = Login };
                EnvelopeLogar bodylogar = new EnvelopeLogar(ambienteProd);
                bodylogar.body = new ResponseBodyLogar<Logar>() { logar = logar };
                string xmlEnv = Util.ReturnXMLSoap(bodylogar, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#logar", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.LogarResponse.LogarResult;
            }
            catch (System.Exception ex)
            {
                // The assignment from the reply is the last step in the try, so on any exception
                // result is still the fresh LogarResult created above and its token stays null.
                result.status = "ERRO";
                result.message = ex.Message + ex.StackTrace;
            }
            return result;
        }
        #endregion
        #region Buscar Protocolo
        /// <summary>
        /// Takes idProtocolo as an int. The reply carries StatusProtocolo and, under Erros, a
        /// single protocoloErro.
        /// </summary>
        public ProtocoloResult Protocolo(protocoloRequest Protocolo)
        {
            ProtocoloResult result = new ProtocoloResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var protocolo = new protocolo() { protocoloRequest = Protocolo };
                EnvelopeProtocolo bodyprotocolo = new EnvelopeProtocolo(ambienteProd);
                bodyprotocolo.body = new ResponseBodyProtocolo<protocolo>() { protocolo = protocolo };
                string xmlEnv = Util.ReturnXMLSoap(bodyprotocolo, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#protocolo", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.ProtocoloResponse.ProtocoloResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }
        #endregion
        #region Ler Pedidos
        /// <summary>
        /// The reply's result member is named receberPedidosResult in lower case; its pedidos holds
        /// the orders as a list of PedidoFenvenor.
        /// </summary>
        public ReceberPedidosResult ReceberPedidos(ReceberPedidosRequest Pedidos)
        {
            ReceberPedidosResult result = new ReceberPedidosResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var receberPedidos = new receberPedidos() { receberPedidosRequest = Pedidos };
                EnvelopeReceberPedidos bodyreceberPedidos = new EnvelopeReceberPedidos(ambienteProd);
                bodyreceberPedidos.body = new ResponseBodyReceberPedidos<receberPedidos>() { receberPedidos = receberPedidos };
                string xmlEnv = Util.ReturnXMLSoap(bodyreceberPedidos, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#receberPedidos", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.ReceberPedidosResponse.receberPedidosResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }

        #endregion
        #region RecusarPedido
        /// <summary>
        /// The reply gives IdProtocolo as text, while Protocolo takes an int.
        /// </summary>
        public RecusarPedidoResult RecusarPedido(RecusarPedidoRequest RecusarPedido)
        {
            RecusarPedidoResult result = new RecusarPedidoResult();
            try
            {
                string url = GetParametroValue("UrlFenvenor").Trim();
                bool ambienteProd = bool.Parse(GetParametroValue("AmbienteProdFenvenor"));
                var recusarPedido = new recusarPedido() { recusarPedidoRequest = RecusarPedido };
                EnvelopeRecusarPedido bodyrecusarPedido = new EnvelopeRecusarPedido(ambienteProd);
                bodyrecusarPedido.body = new ResponseBodyRecusarPedido<recusarPedido>() { recusarPedido = recusarPedido };
                string xmlEnv = Util.ReturnXMLSoap(bodyrecusarPedido, true);
                string retorno = Util.ExecutePostSoap(url, xmlEnv, "#recusarPedido", ContentType.TextXml, Charset.UTF_8);
                Envelope tmpRetorno = (Envelope)Util.Deserializar(retorno, typeof(Envelope));
                result = tmpRetorno.Body.RecusarPedidoResponse.RecusarPedidoResult;
            }
            catch (System.Exception ex)
            {

                throw new System.Exception(ex.Message + ex.StackTrace);
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Reads one configuration value through ParametrosConfig.ListarFiltro, filtered by key,
        /// and returns the parametroValue column of the first row. A null table or zero rows gives
        /// string.Empty, a database null also gives string.Empty because DBNull.ToString returns
        /// it, and any extra rows are ignored. Nothing is cached here, so each public operation
        /// performs two lookups per call.
        /// </summary>
        protected string GetParametroValue(string Key)
        {
            string retorno = string.Empty;
            try
            {
                ParametrosConfig parametro = new ParametrosConfig();
                parametro.parametroKey = Key;
                DataTable dtParametro = parametro.ListarFiltro();
                if (dtParametro != null)
                {
                    if (dtParametro.Rows.Count > 0)
                    {
                        // The value is returned as stored; only the URL caller trims it, while
                        // bool.Parse tolerates surrounding white space itself.
                        retorno = dtParametro.Rows[0]["parametroValue"].ToString();
                    }

                }
            }
            catch (Exception)
            {

                // throw; keeps the original exception and its stack trace. Every public operation
                // except Logar then wraps it in its own catch.
                throw;
            }

            return retorno;
        }

    }

}
