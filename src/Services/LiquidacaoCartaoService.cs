using System.Globalization;

namespace GestaoFinanceira.Services
{
    public static class LiquidacaoCartaoService
    {
        // Paga o cartão de crédito (resultado da LiquidarCartaoCreditoWindow): repõe o plafond (nunca acima do total)
        // e regista o pagamento como despesa paga com o cartão bancário de origem.
        public static void LiquidarCartaoCredito(
            int utilizadorId,
            Cartao cartaoCredito,
            Cartao cartaoOrigem,
            decimal valor,
            DateTime dataPagamento,
            string descricao)
        {
            CartaoService.ReporPlafondCredito(cartaoCredito.Id, valor);

            DespesaService.AdicionarDespesa(utilizadorId, new Despesa
            {
                UtilizadorId = utilizadorId,
                Data = dataPagamento.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                Descricao = descricao,
                Categoria = AppCodes.CategoriaDespesaOutro,
                Destino = cartaoCredito.Apelido,
                Valor = valor.ToString("F2", CultureInfo.InvariantCulture) + " €",
                Tipo = AppCodes.TipoVariavel,
                Metodo = AppCodes.MetodoCartaoBancario,
                Estado = AppCodes.EstadoPago,
                CartaoId = cartaoOrigem.Id,
                Referencia = "PagamentoCartaoCredito:" + cartaoCredito.Id
            });
        }
    }
}
