/*
 * Tests ParametrosConfig's save, update, delete and list calls against a new SQLite settings file
 * for each test. The file is seeded with three rows whose ids are given out of key order, which
 * lets the tests tell ordering by id apart from ordering by key or by insertion. One key contains
 * an apostrophe, so the tests check that such a key can be saved and searched for.
 */
using System;
using System.Data;
using System.Linq;
using DataBaseAccessLib;
using Xunit;

namespace IntegracaoFenvenor.Tests
{
    public class ParametrosConfigTests
    {
        public ParametrosConfigTests()
        {
            Banco.Novo();
            Salvar(3, "UrlFenvenor", "http://127.0.0.1/distribuidor");
            Salvar(1, "AmbienteProdFenvenor", "False");
            Salvar(2, "Nome d'Agua", "x");
        }

        private static void Salvar(int id, string key, string value)
        {
            Assert.True(new ParametrosConfig { parametroId = id, parametroKey = key, parametroValue = value }.Incluir());
        }

        private static string[] Chaves(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => (string)r["parametroKey"]).ToArray();

        [Fact]
        public void Incluir_GravaLinhaComIdInformado()
        {
            // Convert.ToInt64 is used because SQLite hands integer columns back as long.
            DataRow row = new ParametrosConfig { parametroKey = "UrlFenvenor" }.ListarFiltro().Rows[0];
            Assert.Equal(3L, Convert.ToInt64(row["parametroId"]));
            Assert.Equal("http://127.0.0.1/distribuidor", row["parametroValue"]);
        }

        [Fact]
        public void Incluir_IdExistente_LancaMensagemDoBanco()
        {
            // A duplicate id is expected to come out as an exception carrying SQLite's UNIQUE
            // constraint message, not as a false return.
            Exception ex = Assert.Throws<Exception>(() => Salvar(3, "Outro", "y"));
            Assert.Contains("UNIQUE", ex.Message);
        }

        [Fact]
        public void Alterar_MudaALinhaDoId()
        {
            Assert.True(new ParametrosConfig { parametroId = 1, parametroKey = "AmbienteProdFenvenor", parametroValue = "True" }.Alterar());
            // Both lookups filter by part of the key; the Url row must stay unchanged, so the
            // update may touch only id 1.
            Assert.Equal("True", new ParametrosConfig { parametroKey = "AmbienteProd" }.ListarFiltro().Rows[0]["parametroValue"]);
            Assert.Equal("http://127.0.0.1/distribuidor", new ParametrosConfig { parametroKey = "Url" }.ListarFiltro().Rows[0]["parametroValue"]);
        }

        [Fact]
        public void Deletar_RemoveSoALinhaDoId()
        {
            Assert.True(new ParametrosConfig { parametroId = 2 }.Deletar());
            Assert.Equal(new[] { "AmbienteProdFenvenor", "UrlFenvenor" }, Chaves(new ParametrosConfig().Listar()));
        }

        [Fact]
        public void Listar_OrdenaPorParametroId()
        {
            // The expected keys hold ids 1, 2 and 3 in that order, though they were saved in the
            // order 3, 1, 2.
            Assert.Equal(new[] { "AmbienteProdFenvenor", "Nome d'Agua", "UrlFenvenor" }, Chaves(new ParametrosConfig().Listar()));
        }

        [Fact]
        public void ListarFiltro_ContemAChave_VazioListaTodas_AspasNaChave()
        {
            Assert.Equal(new[] { "UrlFenvenor" }, Chaves(new ParametrosConfig { parametroKey = "lFenv" }.ListarFiltro()));
            Assert.Equal(3, new ParametrosConfig { parametroKey = "" }.ListarFiltro().Rows.Count);
            Assert.Equal(new[] { "Nome d'Agua" }, Chaves(new ParametrosConfig { parametroKey = "d'A" }.ListarFiltro()));
        }

        [Fact]
        public void IdJaInformado_VerdadeiroSoParaIdExistente()
        {
            Assert.True(new ParametrosConfig { parametroId = 2 }.IdJaInformado());
            Assert.False(new ParametrosConfig { parametroId = 4 }.IdJaInformado());
        }

        [Fact]
        public void ConexaoQueNaoAbre_LancaLastMessage()
        {
            // The directory does not exist, so SQLite cannot open the file; the expected exception
            // carries the open failure's message.
            DataBaseAccess.ConnectionString = "Data Source=/nao/existe/banco.db";
            Exception ex = Assert.Throws<Exception>(() => new ParametrosConfig().Listar());
            Assert.Contains("unable to open", ex.Message);
        }
    }
}
