/*
 * Runs the cards tab of MainWindow and relies on the shared utilizador and periodoAtual fields.
 * Adding, editing and deleting a card each go through a dialog or confirmation and then reload
 * every tab through CarregarTudo. The movements view merges the card's expenses and receipts into
 * one list and keeps only those dated inside the current cycle. It also passes LiquidarCartao as a
 * callback, so settling a credit card can be started from inside that window.
 */
using System.Globalization;
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        /// <summary>
        /// Lists every card of the user. Only CartoesAtivos filters out inactive cards.
        /// </summary>
        partial void CarregarCartoes()
        {
            DgCartoes.ItemsSource = CartaoService.ObterCartoes(utilizador.Id);
        }

        // Os cartões que as janelas de planeamento, habitação e viaturas oferecem: só os ativos.
        private List<Cartao> CartoesAtivos()
        {
            return CartaoService.ObterCartoes(utilizador.Id).Where(c => c.Ativo).ToList();
        }

        private void BtnNovoCartao_Click(object sender, RoutedEventArgs e)
        {
            var janela = new NovoCartaoWindow { Owner = this };

            // Only an OK result (true) saves; a cancel or plain close changes nothing.
            if (janela.ShowDialog() == true)
            {
                CartaoService.AdicionarCartao(utilizador.Id, janela.NovoCartao);
                CarregarTudo();
            }
        }

        private void BtnEditarCartao_Click(object sender, RoutedEventArgs e)
        {
            if (DgCartoes.SelectedItem is not Cartao cartao)
                return;

            // The dialog starts from the selected card, and its NovoCartao result is the card that
            // gets updated.
            var janela = new NovoCartaoWindow(cartao) { Owner = this };

            if (janela.ShowDialog() == true)
            {
                CartaoService.AtualizarCartao(janela.NovoCartao);
                CarregarTudo();
            }
        }

        private void BtnEliminarCartao_Click(object sender, RoutedEventArgs e)
        {
            if (DgCartoes.SelectedItem is not Cartao cartao)
                return;

            if (!ConfirmarGestao("Titulo_EliminarCartao", "Msg_EliminarCartaoConfirmacao", "Geral_Eliminar"))
                return;

            // A false result means the service refused the delete. The user sees the card-in-use
            // warning and nothing is reloaded.
            if (!CartaoService.EliminarCartao(cartao.Id))
            {
                MostrarMensagemGestao("Titulo_EliminarCartao", "Msg_CartaoEmUso", TipoMensagemApp.Aviso);
                return;
            }

            CarregarTudo();
        }

        private void BtnMovimentosCartao_Click(object sender, RoutedEventArgs e)
        {
            if (DgCartoes.SelectedItem is not Cartao cartao)
                return;

            // Each expense and each receipt becomes a MovimentoCartao tagged with its type code.
            // Both lists are then joined and filtered to the current cycle by date.
            var movimentos = DespesaService.ObterDespesasPorCartao(utilizador.Id, cartao.Id)
                .Select(d => new MovimentoCartao
                {
                    Data = d.Data, TipoMovimento = AppCodes.TipoDespesa, Descricao = d.Descricao, Categoria = d.Categoria,
                    Metodo = d.Metodo, Estado = d.Estado, Valor = d.Valor
                })
                .Concat(RecebimentoService.ObterRecebimentosPorCartao(utilizador.Id, cartao.Id)
                    .Select(r => new MovimentoCartao
                    {
                        Data = r.Data, TipoMovimento = AppCodes.TipoRecebimento, Descricao = r.Descricao, Categoria = r.Categoria,
                        Metodo = r.Metodo, Estado = r.Estado, Valor = r.Valor
                    }))
                .Where(m => DataNoCicloAtual(m.Data))
                .ToList();

            // This is the overall balance of the cycle from the dashboard, not a balance for this
            // card alone.
            decimal saldo = DashboardService.Calcular(utilizador, periodoAtual).Saldo;

            // LiquidarCartao goes in as a delegate, so the movements window can start a settlement
            // while this window stays in control of saving and reloading.
            new MovimentosCartaoWindow(cartao, movimentos, PeriodoTexto, saldo, LiquidarCartao) { Owner = this }.ShowDialog();
        }

        /// <summary>
        /// Accepts only exact dd/MM/yyyy text under the invariant culture; both cycle bounds count
        /// as inside. A date written as year-month-day fails to parse, so the movement is left out
        /// rather than raising an error.
        /// </summary>
        private bool DataNoCicloAtual(string data)
        {
            return DateTime.TryParseExact(data, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dia)
                   && dia >= periodoAtual.DataInicio && dia <= periodoAtual.DataFim;
        }

        private void LiquidarCartao(Cartao cartao)
        {
            var janela = new LiquidarCartaoCreditoWindow(utilizador, cartao) { Owner = this };

            // If the dialog is cancelled, no payment is recorded.
            if (janela.ShowDialog() != true)
                return;

            // The payment is described by the translated settlement title followed by the card's
            // nickname.
            LiquidacaoCartaoService.LiquidarCartaoCredito(
                utilizador.Id,
                cartao,
                janela.CartaoOrigemSelecionado,
                janela.ValorLiquidar,
                janela.DataPagamento,
                TraducaoService.Texto("LiquidarCartaoCredito_TituloPrincipal") + " " + cartao.Apelido);

            CarregarTudo();
        }
    }
}
