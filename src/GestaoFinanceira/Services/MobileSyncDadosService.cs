/*
 * Builds the DTOs the phone receives from the server: dashboard figures and the active
 * responsibilities of a cycle, with every amount formatted as text in the user's currency. It also
 * stores an uploaded receipt for one of the user's expenses. The dashboard and the list both take
 * the unconfirmed responsibilities from ResponsabilidadeService, so their counts and totals agree
 * for the same period.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using GestaoFinanceira.Mobile.Models;
using GestaoFinanceira.Models;
using GestaoFinanceira.Models.Mobile;
using Microsoft.AspNetCore.Http;

namespace GestaoFinanceira.Services
{
    // O que o MobileSyncService entrega ao telemóvel. Corre nas threads do servidor: só lê os serviços.
    public static class MobileSyncDadosService
    {
        // Os números do dashboard do ciclo (DashboardService) e as responsabilidades ativas.
        public static MobileDashboardDto ObterDashboard(Utilizador utilizador, PeriodoFinanceiro periodo)
        {
            // The dashboard totals and the active responsibilities are two separate reads for the
            // same period.
            DashboardSnapshot dashboard = DashboardService.Calcular(utilizador, periodo);
            var ativas = ResponsabilidadeService.ObterAtivas(utilizador, periodo);

            // This local helper formats every amount with the user's currency settings.
            string Formatar(decimal valor) => MoedaService.FormatarMoeda(valor, utilizador);

            // DataAtualizacao is the server's local time when the DTO is built.
            return new MobileDashboardDto
            {
                Ok = true,
                NomeUtilizador = utilizador.Nome,
                Periodo = periodo.Nome,
                ResponsabilidadesAtivas = ativas.Count,
                RecebidoMes = Formatar(dashboard.TotalRecebimentos),
                DespesasMes = Formatar(dashboard.TotalDespesas),
                SaldoAtual = Formatar(dashboard.Saldo),
                DividasEmAberto = Formatar(dashboard.TotalDividas),
                VendasPessoais = Formatar(dashboard.TotalVendas),
                PagamentosEfetuados = Formatar(dashboard.TotalPagamentosEfetuados),
                PagamentosPendentes = Formatar(dashboard.TotalPagamentosPendentes),
                PorReceber = Formatar(dashboard.TotalPorReceber),
                ValorResponsabilidades = Formatar(ativas.Sum(r => r.Valor)),
                DataAtualizacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };
        }

        public static MobileResponsabilidadesResponseDto ObterResponsabilidades(Utilizador utilizador, PeriodoFinanceiro periodo)
        {
            var ativas = ResponsabilidadeService.ObterAtivas(utilizador, periodo);

            // OrigemTipo carries the raw type code and Tipo its translated text. Receipts can be
            // attached only to expense responsibilities.
            return new MobileResponsabilidadesResponseDto
            {
                Ok = true,
                Total = ativas.Count,
                ValorTotal = MoedaService.FormatarMoeda(ativas.Sum(r => r.Valor), utilizador),
                DataAtualizacao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                Responsabilidades = ativas.Select(r => new MobileResponsabilidadeDto
                {
                    OrigemId = r.OrigemId,
                    OrigemTipo = r.Tipo,
                    Tipo = r.TipoTexto,
                    Titulo = r.Titulo,
                    DataLimite = r.DataTexto,
                    Valor = r.ValorTexto,
                    Estado = r.EstadoTexto,
                    PodeAnexarComprovativo = r.Tipo == ResponsabilidadeCiclo.TipoDespesa
                }).ToList()
            };
        }

        // Guarda o ficheiro recebido num temporário e junta-o aos comprovativos da despesa do utilizador.
        public static async Task<MobileAcaoResponseDto> AnexarComprovativoDespesa(Utilizador utilizador, int despesaId, IFormFile ficheiro)
        {
            // A missing expense gives null, which never equals the user id, so an expense that
            // does not exist and one owned by another user get the same not-found reply.
            if (DespesaService.ObterDespesaPorId(despesaId)?.UtilizadorId != utilizador.Id)
            {
                return new MobileAcaoResponseDto { Ok = false, Erro = TraducaoService.Texto("MobileSync_DespesaNaoEncontrada") };
            }

            // A new GUID in N form names the temp file, so the client's file name never chooses
            // the path; only its extension is kept.
            string temporario = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(ficheiro.FileName));

            try
            {
                // The using block closes the stream before the file is handed on, so its contents
                // are flushed and the file is not held open.
                using (var destino = File.Create(temporario))
                {
                    await ficheiro.CopyToAsync(destino);
                }

                DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(despesaId, temporario, ficheiro.FileName);
            }
            finally
            {
                // This runs even if the copy or the add throws. The exception still propagates, so
                // the caller gets no error DTO in that case.
                File.Delete(temporario);
            }

            return new MobileAcaoResponseDto { Ok = true, Mensagem = TraducaoService.Texto("MobileSync_ComprovativoAnexado") };
        }
    }
}
