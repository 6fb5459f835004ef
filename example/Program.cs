/*
 * Runs the library end to end: it creates a new SQLite settings file with the shipped schema and
 * saves the service URL and environment settings. It then logs in, lists the pending orders,
 * accepts the first one and reads back the protocol that the accept produced.
 */
using System;
using System.IO;
using DataBaseAccessLib;
using IntegracaoFenvenor;
using Stubs;

// The caller's part: the settings database, the saved settings and the supplier's service, here
// their stand-ins from stubs/; then the library's calls.
DataBaseAccess.Factory = SqlServerStandIn.Instance;
// Path.GetTempFileName creates a new empty file, so each run starts from a blank database that the
// schema script then fills.
DataBaseAccess.ConnectionString = "Data Source=" + Path.GetTempFileName();
DataBaseAccess banco = new DataBaseAccess();
if (!banco.open() || !banco.executeNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ksParametroConfig.sql")), null))
    throw new Exception(banco.LastMessage);
banco.close();

using FenvenorServiceStandIn servico = new FenvenorServiceStandIn();
// Both settings are saved before IntegraFenvenor is used, because the tests show its calls failing
// without UrlFenvenor or AmbienteProdFenvenor.
new ParametrosConfig { parametroId = 1, parametroKey = "UrlFenvenor", parametroValue = servico.Url }.Incluir();
new ParametrosConfig { parametroId = 2, parametroKey = "AmbienteProdFenvenor", parametroValue = "False" }.Incluir();

IntegraFenvenor integra = new IntegraFenvenor();
LogarResult login = integra.Logar(new logarRequest { email = "compras@distribuidora.example", pwd = "Pão-de-Açúcar 2026", idProjeto = "1" });
Console.WriteLine($"Logar: {login.status} token {login.token}");

ReceberPedidosResult recebidos = integra.ReceberPedidos(new ReceberPedidosRequest { token = login.token });
foreach (PedidoFenvenor pedido in recebidos.pedidos.pedido)
    Console.WriteLine($"Pedido {pedido.Cod_pedido}: {pedido.Clinica.Razao_social}, {pedido.Endereco.Cidade}/{pedido.Endereco.Uf}, {pedido.Itens.PedidoItem.Count} item(ns), total {pedido.Faturamento.ValorTotal}");

// Indexing the first order throws if no pending order came back; its id is also used to build the
// distributor's order number.
string id = recebidos.pedidos.pedido[0].Cod_pedido.ToString();
AceitarPedidoResult aceite = integra.AceitarPedido(new AceitePedidoRequest { Token = login.token, Id_pedido = id, Nro_pedido_distribuidor = "D-" + id, Previsao_entrega = "2026-12-20" });
Console.WriteLine($"AceitarPedido {id}: {aceite.Status} protocolo {aceite.IdProtocolo}");

// int.Parse throws if IdProtocolo is null or not numeric.
ProtocoloResult protocolo = integra.Protocolo(new protocoloRequest { token = login.token, idProtocolo = int.Parse(aceite.IdProtocolo) });
Console.WriteLine($"Protocolo {aceite.IdProtocolo}: {protocolo.StatusProtocolo}");
