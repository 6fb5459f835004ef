/*
 * Runs a real SMTP server on port 25 and has Util.enviaEmailEndereco send its over-long-address
 * notice to it. The server requires STARTTLS before sign-in and uses a self-signed certificate,
 * which the sender accepts through ServicePointManager. Caixa records the login name and parses
 * each stored message with MimeKit, so the test can check recipients, sender, subject and body
 * lines. The second test makes the same call without starting a server and only expects it not to
 * throw.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using MimeKit;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.ComponentModel;
using SmtpServer.Protocol;
using SmtpServer.Storage;
using Xunit;

namespace IntegracaoFenvenor.Tests
{
    /// <summary>
    /// The notice goes to smtp.mailer.example:25 as written; /etc/hosts points that name at this
    /// machine (.ci/run adds the line).
    /// </summary>
    public class UtilTests
    {
        /// <summary>Keeps the user that signed in and the messages that arrived.</summary>
        private sealed class Caixa : IMessageStore, IUserAuthenticator
        {
            public readonly List<MimeMessage> Recebidos = new List<MimeMessage>();
            /// <summary>
            /// Set by AuthenticateAsync, which accepts any user and password, so the test can check
            /// which name the sender logged in with.
            /// </summary>
            public string Usuario;

            public Task<bool> AuthenticateAsync(ISessionContext context, string user, string password, CancellationToken cancellationToken)
            {
                Usuario = user;
                return Task.FromResult(true);
            }

            public Task<SmtpResponse> SaveAsync(ISessionContext context, IMessageTransaction transaction, ReadOnlySequence<byte> buffer, CancellationToken cancellationToken)
            {
                // The buffer holds the raw message as received; it is copied into an array so
                // MimeKit can parse the recipients, subject and text body.
                Recebidos.Add(MimeMessage.Load(new MemoryStream(buffer.ToArray())));
                return Task.FromResult(SmtpResponse.Ok);
            }
        }

        [Fact]
        public async Task EnviaEmailEndereco_EntregaOAvisoPorTlsComLogin()
        {
            using RSA chave = RSA.Create(2048);
            using X509Certificate2 certificado = new CertificateRequest("CN=smtp.mailer.example", chave, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
                .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            // Accepts only a certificate whose hash equals this test's certificate; the finally
            // block clears this process-wide callback again.
            ServicePointManager.ServerCertificateValidationCallback = (s, c, cadeia, erros) => c.GetCertHashString() == certificado.Thumbprint;
            // Sign-in is offered only after STARTTLS, and no mail is taken without it.
            ISmtpServerOptions opcoes = new SmtpServerOptionsBuilder().ServerName("smtp.mailer.example")
                .Endpoint(e => e.Port(25).Certificate(certificado).AllowUnsecureAuthentication(false).AuthenticationRequired()).Build();
            Caixa caixa = new Caixa();
            ServiceProvider servicos = new ServiceProvider();
            servicos.Add((IMessageStore)caixa);
            servicos.Add((IUserAuthenticator)caixa);
            SmtpServer.SmtpServer servidor = new SmtpServer.SmtpServer(opcoes, servicos);
            try
            {
                // Not awaited, so the server keeps listening in the background while the send
                // below runs, until Shutdown in the finally block.
                _ = servidor.StartAsync(CancellationToken.None);

                // The address given is longer than 40 characters, which the subject line is
                // expected to report.
                Util.enviaEmailEndereco("C-1020", "123.456.789-09", "Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", "Entrega", "SAR");

                Assert.Equal(@"<SMTP_DOMAIN>\<SMTP_USER>", caixa.Usuario);
                MimeMessage email = Assert.Single(caixa.Recebidos);
                Assert.Equal(new[] { "ana.souza@mailer.example", "paulo.lima@mailer.example" }, email.To.Mailboxes.Select(a => a.Address));
                Assert.Equal("naoresponder@mailer.example", email.From.Mailboxes.Single().Address);
                Assert.Contains("Endereço excedendo 40 caracteres", email.Subject);
                Assert.Contains("Código do Cliente: C-1020", email.TextBody);
                Assert.Contains("CPF do Cliente: 123.456.789-09", email.TextBody);
                Assert.Contains("Endereço do Cliente: Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", email.TextBody);
                Assert.Contains("Tipo de Endereço: Entrega", email.TextBody);
            }
            finally
            {
                servidor.Shutdown();
                await servidor.ShutdownTask;
                ServicePointManager.ServerCertificateValidationCallback = null;
            }
        }

        [Fact]
        public void EnviaEmailEndereco_SemServidor_NaoLanca()
        {
            // No server is started here; the test passes as long as the call returns without
            // throwing.
            Util.enviaEmailEndereco("C-1020", "123.456.789-09", "Rua Doutor Antônio Bento de Amorim Sobrinho, 1234", "Entrega", "SAR");
        }
    }
}
