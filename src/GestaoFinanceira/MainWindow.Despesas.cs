/*
 * Runs the expenses tab. Each load first generates the current cycle's expenses from the fixed
 * ones, then lists the expenses whose reference date falls inside the cycle, each with its receipt
 * count and formatted value. Adding, editing, deleting and partial payments are refused in a
 * closed cycle. Every add, edit or delete also passes the previous and new expense to
 * AcertarPlafondCredito, using null when one side does not exist. Editing a fixed expense updates
 * the expenses generated from it, and deleting a fixed expense deletes them too.
 */
using System.Windows;
using GestaoFinanceira.Services;

namespace GestaoFinanceira
{
    public partial class MainWindow
    {
        partial void CarregarDespesas()
        {
            // Runs on every load and before the query, so expenses due from fixed ones in this
            // cycle are already in the list.
            DespesaFixaService.GerarDespesasDoCiclo(utilizador.Id, periodoAtual);

            var despesas = DespesaService.ObterDespesas(utilizador.Id)
                .Where(d => periodoAtual.Contem(d.DataReferenciaCiclo))
                .ToList();

            foreach (var despesa in despesas)
            {
                despesa.NumeroComprovativos = DespesaComprovativoService.ObterQuantidadeComprovativosPorDespesa(despesa.Id);
                // The stored value goes through ObterValorDecimal and is then formatted in the
                // user's currency for display.
                despesa.ValorApresentacao = MoedaService.FormatarMoeda(MoedaService.ObterValorDecimal(despesa.Valor), utilizador);
            }

            DgDespesas.ItemsSource = despesas;
            DgDespesasFixas.ItemsSource = DespesaFixaService.ObterDespesasFixas(utilizador.Id);
        }

        private void BtnNovaDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            var janela = new NovaDespesaWindow(utilizador) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            // The new id is needed to attach the receipt further down.
            int id = DespesaService.AdicionarDespesa(utilizador.Id, janela.NovaDespesa);
            // A null previous expense means the whole new expense counts toward the card's credit
            // limit.
            DespesaService.AcertarPlafondCredito(null, janela.NovaDespesa);

            // The temporary receipt is attached only after the expense exists, because it is filed
            // under that expense's id.
            if (janela.TemNovoComprovativoTemporario)
            {
                DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(
                    id, janela.CaminhoNovoComprovativoTemporario, janela.NomeNovoComprovativoTemporario);
            }

            CarregarTudo();
        }

        private void BtnEditarDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgDespesas.SelectedItem is not Despesa despesa)
                return;

            // A janela altera a própria despesa: o plafond acerta-se pela que está guardada.
            Despesa? anterior = DespesaService.ObterDespesaPorId(despesa.Id);

            var janela = new NovaDespesaWindow(utilizador, despesa) { Owner = this };

            if (janela.ShowDialog() == true)
            {
                // Editada à mão: a edição da despesa fixa que a gerou já não lhe toca.
                janela.NovaDespesa.EditadoManualmente = true;
                // Stored as year-month-day hours:minutes:seconds.
                janela.NovaDespesa.DataUltimaEdicao = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Como nos recebimentos: a despesa segue a nova data para o seu ciclo, salvo se foi paga antecipadamente.
                if (!janela.NovaDespesa.PagaAntecipadamente)
                {
                    // For example, moving an unpaid expense to a day in the next cycle moves both
                    // its reference date and its payment date to that day, so it leaves this
                    // cycle's list.
                    janela.NovaDespesa.DataReferenciaCiclo = janela.NovaDespesa.Data;
                    janela.NovaDespesa.DataPagamentoReal = janela.NovaDespesa.Data;
                }

                DespesaService.AtualizarDespesa(janela.NovaDespesa);
                // The version stored before the edit and the edited one are passed together, so
                // the credit limit is adjusted by the difference between them.
                DespesaService.AcertarPlafondCredito(anterior, janela.NovaDespesa);

                if (janela.TemNovoComprovativoTemporario)
                {
                    DespesaComprovativoService.AdicionarNovoComprovativoAPartirDeFicheiro(
                        despesa.Id, janela.CaminhoNovoComprovativoTemporario, janela.NomeNovoComprovativoTemporario);
                }
            }

            // Mesmo cancelada, a janela pode ter guardado um pagamento parcial.
            CarregarTudo();
        }

        private void BtnVerDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (DgDespesas.SelectedItem is not Despesa despesa)
                return;

            // View mode saves nothing here, but the tab is still reloaded afterwards.
            new NovaDespesaWindow(utilizador, despesa, modoVisualizacao: true) { Owner = this }.ShowDialog();
            CarregarTudo();
        }

        private void BtnEliminarDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgDespesas.SelectedItem is not Despesa despesa)
                return;

            if (!ConfirmarEliminacaoDespesas("Titulo_EliminarDespesa", "Msg_EliminarDespesaConfirmacao"))
                return;

            DespesaService.EliminarDespesa(despesa.Id);
            // Passes the removed expense with no new one, so the credit limit is adjusted for its
            // removal.
            DespesaService.AcertarPlafondCredito(despesa, null);

            CarregarTudo();
        }

        private void BtnComprovativosDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (DgDespesas.SelectedItem is not Despesa despesa)
                return;

            // In a closed cycle the receipts window opens read-only. Only the expenses tab is
            // reloaded afterwards.
            new ComprovativosDespesaWindow(despesa, modoConsulta: CicloFechado) { Owner = this }.ShowDialog();
            CarregarDespesas();
        }

        private void BtnPagamentoParcialDespesa_Click(object sender, RoutedEventArgs e)
        {
            if (RecusarNoCicloFechado())
                return;

            if (DgDespesas.SelectedItem is not Despesa despesa)
                return;

            if (new PagamentoParcialDespesaWindow(despesa, utilizador.Id) { Owner = this }.ShowDialog() != true)
                return;

            // The expense's status is recalculated from its partial payments only after the dialog
            // returns true.
            DespesaService.AtualizarEstadoPorPagamentosParciais(despesa);
            CarregarTudo();
        }

        private void BtnNovaDespesaFixa_Click(object sender, RoutedEventArgs e)
        {
            // The dialog receives the user's debts as well as the user.
            var janela = new NovoDespesaFixaWindow(utilizador, DividaService.ObterDividas(utilizador.Id)) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            DespesaFixaService.AdicionarDespesaFixa(utilizador.Id, janela.NovaDespesaFixa);
            CarregarTudo();
        }

        private void BtnEditarDespesaFixa_Click(object sender, RoutedEventArgs e)
        {
            if (DgDespesasFixas.SelectedItem is not DespesaFixa fixa)
                return;

            var janela = new NovoDespesaFixaWindow(utilizador, DividaService.ObterDividas(utilizador.Id), fixa) { Owner = this };

            if (janela.ShowDialog() != true)
                return;

            // A janela devolve sempre uma despesa fixa nova (Id 0).
            janela.NovaDespesaFixa.Id = fixa.Id;

            // The fixed expense is saved first, then the change is applied to the expenses already
            // generated from it.
            DespesaFixaService.AtualizarDespesaFixa(janela.NovaDespesaFixa);
            DespesaService.AtualizarDespesasGeradasPorFixo(janela.NovaDespesaFixa);
            CarregarTudo();
        }

        private void BtnEliminarDespesaFixa_Click(object sender, RoutedEventArgs e)
        {
            if (DgDespesasFixas.SelectedItem is not DespesaFixa fixa)
                return;

            if (!ConfirmarEliminacaoDespesas("Titulo_EliminarDespesaFixa", "Msg_EliminarDespesaFixaConfirmacao"))
                return;

            DespesaFixaService.EliminarDespesaFixa(fixa.Id);
            // Expenses generated from this fixed expense are deleted together with it.
            DespesaService.EliminarDespesasPorDespesaFixaId(fixa.Id);
            CarregarTudo();
        }

        private bool ConfirmarEliminacaoDespesas(string chaveTitulo, string chaveMensagem)
        {
            // The confirm button reads Eliminar and the window uses the danger style.
            var confirmacao = new ConfirmacaoAppWindow(
                TraducaoService.Texto(chaveTitulo),
                TraducaoService.Texto(chaveMensagem),
                TraducaoService.Texto("Geral_Eliminar"),
                TraducaoService.Texto("Geral_Cancelar"),
                TipoConfirmacaoApp.Perigo) { Owner = this };

            return confirmacao.ShowDialog() == true;
        }
    }
}
