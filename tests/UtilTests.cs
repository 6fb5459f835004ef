using System.Linq;
using netDumbster.smtp;
using Xunit;

namespace IntegracaoFenvenor.Tests
{
    /// <summary>
    /// The notice goes to smtp.mailer.example:25 as written; /etc/hosts points that name at this
    /// machine (.ci/run adds the line).
    /// </summary>
    public class UtilTests
    {
        [Fact]
        public void EnviaEmailEndereco_EntregaOAvisoAoServidorSmtp()
        {
            using (SimpleSmtpServer servidor = SimpleSmtpServer.Start(25))
            {
                Util.enviaEmailEndereco("C-1020", "123.456.789-09", "Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", "Entrega", "SAR");

                SmtpMessage email = Assert.Single(servidor.ReceivedEmail);
                Assert.Equal(new[] { "ana.souza@mailer.example", "paulo.lima@mailer.example" }, email.ToAddresses.Select(a => a.Address));
                Assert.Equal("naoresponder@mailer.example", email.FromAddress.Address);
                Assert.Contains("Endereço excedendo 40 caracteres", email.Subject);
                string corpo = email.MessageParts[0].BodyData;
                Assert.Contains("Código do Cliente: C-1020", corpo);
                Assert.Contains("CPF do Cliente: 123.456.789-09", corpo);
                Assert.Contains("Endereço do Cliente: Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", corpo);
                Assert.Contains("Tipo de Endereço: Entrega", corpo);
            }
        }

        [Fact]
        public void EnviaEmailEndereco_SemServidor_NaoLanca()
        {
            Util.enviaEmailEndereco("C-1020", "123.456.789-09", "Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", "Entrega", "SAR");
        }
    }
}
