/*
 * Runs an embedded ASP.NET Core HTTP server on the local network so a mobile client can read
 * dashboard and responsibility data and upload expense receipts. Iniciar sets the port, a fresh
 * token and a six-digit code, finds a local IPv4 address, maps the endpoints and starts the host
 * on a background task. PararAsync, or the fire-and-forget Parar, cancels, stops and disposes the
 * host and then resets all of that state. Every endpoint checks the token from a Bearer header or
 * a token query parameter, and the first authorized request raises ClienteLigado once per session.
 * Data and uploads go through delegates passed to the constructor.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using GestaoFinanceira.Models.Mobile;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GestaoFinanceira.Services
{
    public class MobileSyncService
    {
        public string UrlLocal => $"http://{IpLocal}:{Porta}";

        /// <summary>
        /// Carries the token in the query string, which PedidoAutorizado accepts when no Bearer
        /// header is present.
        /// </summary>
        public string UrlTeste => $"{UrlLocal}/api/mobile/ping?token={Token}";
        private WebApplication app;
        private CancellationTokenSource cancellationTokenSource;

        public string Token { get; private set; } = "";
        public string CodigoLigacao { get; private set; } = "";
        public string IpLocal { get; private set; } = "127.0.0.1";
        /// <summary>
        /// Each delegate may be null, in which case its endpoint replies with HTTP 200 and ok=false
        /// instead of data.
        /// </summary>
        private readonly System.Func<GestaoFinanceira.Models.Mobile.MobileDashboardDto> obterDashboard;
        private readonly System.Func<GestaoFinanceira.Mobile.Models.MobileResponsabilidadesResponseDto> obterResponsabilidades;
        private readonly Func<int, IFormFile, Task<MobileAcaoResponseDto>> anexarComprovativoDespesa;

        /// <summary>
        /// Set to true only after the host has started on the background task, so it can still be
        /// false just after Iniciar returns.
        /// </summary>
        public bool EstaAtivo { get; private set; }
        public int Porta { get; private set; }

        public event Action<string>? ClienteLigado;

        /// <summary>
        /// Makes ClienteLigado fire once per session, and is cleared both on start and in
        /// PararAsync.
        /// </summary>
        private bool clienteLigadoNotificado;

        public MobileSyncService(
            System.Func<GestaoFinanceira.Models.Mobile.MobileDashboardDto> obterDashboard = null,
            System.Func<GestaoFinanceira.Mobile.Models.MobileResponsabilidadesResponseDto> obterResponsabilidades = null,
            Func<int, IFormFile, Task<MobileAcaoResponseDto>> anexarComprovativoDespesa = null)
        {
            this.obterDashboard = obterDashboard;
            this.obterResponsabilidades = obterResponsabilidades;
            this.anexarComprovativoDespesa = anexarComprovativoDespesa;
        }

        public void Iniciar()
        {
            // Calling Iniciar again while the server is running does nothing.
            if (EstaAtivo)
            {
                return;
            }

            Porta = ObterPortaLivre();
            // The token is 32 hex characters with no dashes and is regenerated on every start.
            Token = Guid.NewGuid().ToString("N");
            // The upper bound of GetInt32 is exclusive, so the code ranges from 100000 to 999998
            // and always has six digits.
            CodigoLigacao = RandomNumberGenerator.GetInt32(100000, 999999).ToString();
            IpLocal = ObterIpLocal();

            clienteLigadoNotificado = false;

            cancellationTokenSource = new CancellationTokenSource();

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = Array.Empty<string>()
            });

            // Removes all logging providers, so the host writes no log output.
            builder.Logging.ClearProviders();
            // Binds every IPv4 interface over plain HTTP so other devices on the network can
            // connect.
            builder.WebHost.UseUrls($"http://0.0.0.0:{Porta}");

            app = builder.Build();

            // Endpoints must be mapped before the host starts, which happens in
            // ExecutarServidorAsync.
            ConfigurarEndpoints(app);

            // Not awaited. Startup failures are caught inside ExecutarServidorAsync and only leave
            // EstaAtivo false.
            _ = Task.Run(() => ExecutarServidorAsync(cancellationTokenSource.Token));
        }

        public void Parar()
        {
            // Returns before shutdown has finished, so callers that must wait for it should await
            // PararAsync instead.
            _ = Task.Run(async () => await PararAsync());
        }

        private async Task ExecutarServidorAsync(CancellationToken cancellationToken)
        {
            if (app == null)
            {
                return;
            }

            try
            {
                await app.StartAsync(cancellationToken);
                EstaAtivo = true;

                // Keeps the task alive until the token is cancelled by PararAsync, which ends it
                // through OperationCanceledException.
                await Task.Delay(Timeout.InfiniteTimeSpan, cancellationToken);
            }
            catch (OperationCanceledException)
            {
                // Serviço parado normalmente.
            }
            catch (Exception)
            {
                // Any startup error, such as the port already being in use, leaves the service
                // inactive without passing the exception on.
                EstaAtivo = false;
            }
        }

        public async Task PararAsync()
        {
            // Takes local copies first so that the finally block can clear the fields while the
            // shutdown works on the captured instances.
            var appAtual = app;
            var cts = cancellationTokenSource;

            try
            {
                EstaAtivo = false;

                try
                {
                    cts?.Cancel();
                }
                catch
                {
                }

                if (appAtual != null)
                {
                    try
                    {
                        // The host gets at most two seconds to stop. Errors here are ignored so
                        // that disposal still runs.
                        using (var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(2)))
                        {
                            await appAtual.StopAsync(timeout.Token);
                        }
                    }
                    catch
                    {
                    }

                    try
                    {
                        await appAtual.DisposeAsync();
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs whatever happened above. Clearing Token means requests carrying the old
                // token no longer match, and the next Iniciar creates fresh values.
                app = null;
                cancellationTokenSource = null;
                Token = "";
                CodigoLigacao = "";
                Porta = 0;
                IpLocal = "127.0.0.1";
                clienteLigadoNotificado = false;
            }
        }

        private void ConfigurarEndpoints(WebApplication aplicacao)
        {
            // Simple reachability check and the target of UrlTeste, which returns the server's
            // local time as text.
            aplicacao.MapGet("/api/mobile/ping", (HttpRequest request) =>
            {
                if (!PedidoAutorizado(request))
                {
                    return Results.Unauthorized();
                }

                return Results.Json(new
                {
                    ok = true,
                    app = "GestaoFinanceira",
                    estado = "Ligação local ativa",
                    dataHora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                });
            });

            // Fixed metadata that tells the client which API version (1) and mode it is talking
            // to.
            aplicacao.MapGet("/api/mobile/info", (HttpRequest request) =>
            {
                if (!PedidoAutorizado(request))
                {
                    return Results.Unauthorized();
                }

                return Results.Json(new
                {
                    ok = true,
                    app = "GestaoFinanceira",
                    modo = "local_wifi",
                    versaoApi = 1,
                    dataHora = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                });
            });

            aplicacao.MapGet("/api/mobile/dashboard", (HttpRequest request) =>
            {
                if (!PedidoAutorizado(request))
                {
                    return Results.Unauthorized();
                }

                // A missing provider gives a normal JSON reply with ok=false, not an error status.
                if (obterDashboard == null)
                {
                    return Results.Json(new
                    {
                        ok = false,
                        erro = "Dashboard não disponível."
                    });
                }

                var dados = obterDashboard();

                return Results.Json(dados);
            });

            aplicacao.MapGet("/api/mobile/responsabilidades", (HttpRequest request) =>
            {
                if (!PedidoAutorizado(request))
                {
                    return Results.Unauthorized();
                }

                // Same fallback shape as the dashboard endpoint.
                if (obterResponsabilidades == null)
                {
                    return Results.Json(new
                    {
                        ok = false,
                        erro = "Responsabilidades não disponíveis."
                    });
                }

                var dados = obterResponsabilidades();

                return Results.Json(dados);
            });

            // The :int constraint means a non-numeric id does not match this route at all.
            aplicacao.MapPost("/api/mobile/despesas/{despesaId:int}/comprovativo", async (
                int despesaId,
                HttpRequest request) =>
            {
                if (!PedidoAutorizado(request))
                {
                    return Results.Unauthorized();
                }

                if (anexarComprovativoDespesa == null)
                {
                    return Results.Json(new MobileAcaoResponseDto
                    {
                        Ok = false,
                        Erro = "Upload de comprovativos não disponível."
                    });
                }

                // Rejected before ReadFormAsync, which needs a form body.
                if (!request.HasFormContentType)
                {
                    return Results.Json(new MobileAcaoResponseDto
                    {
                        Ok = false,
                        Erro = "Pedido inválido. Envia o ficheiro em multipart/form-data."
                    });
                }

                var form = await request.ReadFormAsync();
                // Only the first uploaded file is used and any others are ignored. A missing or
                // zero-length file is rejected below.
                var file = form.Files.FirstOrDefault();

                if (file == null || file.Length <= 0)
                {
                    return Results.Json(new MobileAcaoResponseDto
                    {
                        Ok = false,
                        Erro = "Nenhum ficheiro recebido."
                    });
                }

                // The delegate's result is returned to the client unchanged.
                var resultado = await anexarComprovativoDespesa(despesaId, file);

                return Results.Json(resultado);
            });
        }

        private bool PedidoAutorizado(HttpRequest request)
        {
            var token = "";

            // A Bearer header takes precedence, and the query token is read only when the header
            // yields no token.
            var authorization = request.Headers.Authorization.ToString();

            if (!string.IsNullOrWhiteSpace(authorization) &&
                authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                // "Bearer abc " becomes "abc". The scheme name matches regardless of case.
                token = authorization.Substring("Bearer ".Length).Trim();
            }

            if (string.IsNullOrWhiteSpace(token))
            {
                token = request.Query["token"].ToString().Trim();
            }

            // A blank token is refused here, so after PararAsync clears Token to "" an empty token
            // still cannot match.
            if (string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            // The comparison is exact and case-sensitive against the current session's token.
            var autorizado = string.Equals(token, Token, StringComparison.Ordinal);

            // Only the first authorized request of a session records the caller's IP and raises
            // the event, and the handler runs on that request's thread. Later requests skip this
            // block.
            if (autorizado && !clienteLigadoNotificado)
            {
                clienteLigadoNotificado = true;

                var ipRemoto = request.HttpContext.Connection.RemoteIpAddress?.ToString() ?? "";

                ClienteLigado?.Invoke(ipRemoto);
            }

            return autorizado;
        }

        private static int ObterPortaLivre()
        {
            // Always returns the fixed port 51888.
            return 51888;
        }

        private static string ObterIpLocal()
        {
            try
            {
                // Keeps interfaces that are up and are neither loopback nor tunnel, and skips
                // those whose description names common virtual adapters. Wi-Fi interfaces are
                // ordered first, then Ethernet.
                var interfaces = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n =>
                        n.OperationalStatus == OperationalStatus.Up &&
                        n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                        n.NetworkInterfaceType != NetworkInterfaceType.Tunnel &&
                        !n.Description.Contains("Virtual", StringComparison.OrdinalIgnoreCase) &&
                        !n.Description.Contains("VMware", StringComparison.OrdinalIgnoreCase) &&
                        !n.Description.Contains("VirtualBox", StringComparison.OrdinalIgnoreCase) &&
                        !n.Description.Contains("Hyper-V", StringComparison.OrdinalIgnoreCase) &&
                        !n.Description.Contains("WSL", StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(n => n.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                    .ThenByDescending(n => n.NetworkInterfaceType == NetworkInterfaceType.Ethernet);

                foreach (var networkInterface in interfaces)
                {
                    var propriedades = networkInterface.GetIPProperties();

                    foreach (var endereco in propriedades.UnicastAddresses)
                    {
                        // The first non-loopback IPv4 unicast address found is used, and IPv6
                        // addresses are skipped.
                        if (endereco.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork &&
                            !IPAddress.IsLoopback(endereco.Address))
                        {
                            return endereco.Address.ToString();
                        }
                    }
                }
            }
            catch
            {
                // Ignora e cai para localhost.
            }

            // Falls back to loopback when no address qualifies or enumeration throws. UrlLocal
            // then only works from this machine.
            return "127.0.0.1";
        }
    }
}
