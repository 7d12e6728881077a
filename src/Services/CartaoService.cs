/*
 * Stores, reads, updates and deletes payment cards in the SQLite table Cartoes, and tracks how
 * much credit limit a credit card has left. Each public method opens its own connection from
 * DatabaseService.ConnectionString, and the using declaration closes it when the method returns.
 * Limit amounts are kept as text such as "1234,56 €". ConverterMoeda turns that text into a
 * decimal, the three plafond methods do their arithmetic on the decimal, and FormatarMoeda writes
 * the result back as text in the same form. Before their own UPDATE, the plafond methods load the
 * card through ObterCartaoPorId, and they return early for unknown cards, cards that are not
 * credit cards, or amounts they reject.
 */
using Microsoft.Data.Sqlite;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;

namespace GestaoFinanceira.Services
{
    public static class CartaoService
    {
        /// <summary>
        /// Inserts a new card for the given user. The Cartao passed in is changed in place by
        /// PrepararCartaoParaGuardar before its values are bound, so the caller sees those
        /// normalised values afterwards. The new row's Id is not read back into the object.
        /// </summary>
        public static void AdicionarCartao(int utilizadorId, Cartao cartao)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // This must run before the parameters are bound, because the bound values are read
            // from the object after it has been normalised.
            PrepararCartaoParaGuardar(cartao);

            string query = @"
                INSERT INTO Cartoes
                (
                    UtilizadorId,
                    TipoCartao,
                    Apelido,
                    Titular,
                    Ultimos4Digitos,
                    NumeroCartaoProtegido,
                    ValidadeMes,
                    ValidadeAno,
                    Rede,
                    MetodoAssociado,
                    CorTema,
                    PlafondTotal,
                    PlafondDisponivel,
                    DiaFecho,
                    DiaPagamento,
                    Ativo
                )
                VALUES
                (
                    @UtilizadorId,
                    @TipoCartao,
                    @Apelido,
                    @Titular,
                    @Ultimos4Digitos,
                    @NumeroCartaoProtegido,
                    @ValidadeMes,
                    @ValidadeAno,
                    @Rede,
                    @MetodoAssociado,
                    @CorTema,
                    @PlafondTotal,
                    @PlafondDisponivel,
                    @DiaFecho,
                    @DiaPagamento,
                    @Ativo
                );
            ";

            using var command = new SqliteCommand(query, connection);
            // The owner comes from the argument, not from cartao.UtilizadorId, so whatever that
            // property holds is not written.
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);
            command.Parameters.AddWithValue("@TipoCartao", cartao.TipoCartao ?? "");
            command.Parameters.AddWithValue("@Apelido", cartao.Apelido ?? "");
            command.Parameters.AddWithValue("@Titular", cartao.Titular ?? "");
            command.Parameters.AddWithValue("@Ultimos4Digitos", cartao.Ultimos4Digitos ?? "");
            command.Parameters.AddWithValue("@NumeroCartaoProtegido", cartao.NumeroCartaoProtegido ?? "");
            command.Parameters.AddWithValue("@ValidadeMes", cartao.ValidadeMes ?? "");
            command.Parameters.AddWithValue("@ValidadeAno", cartao.ValidadeAno ?? "");
            command.Parameters.AddWithValue("@Rede", cartao.Rede ?? "");
            command.Parameters.AddWithValue("@MetodoAssociado", cartao.MetodoAssociado ?? "");
            // A null colour falls back to "#1F2937". Null text fields become empty strings, so the
            // database receives "" rather than NULL.
            command.Parameters.AddWithValue("@CorTema", cartao.CorTema ?? "#1F2937");
            command.Parameters.AddWithValue("@PlafondTotal", cartao.PlafondTotal ?? "0");
            command.Parameters.AddWithValue("@PlafondDisponivel", cartao.PlafondDisponivel ?? "0");
            command.Parameters.AddWithValue("@DiaFecho", cartao.DiaFecho);
            command.Parameters.AddWithValue("@DiaPagamento", cartao.DiaPagamento);
            // Only false is stored as 0; any other value is stored as 1.
            command.Parameters.AddWithValue("@Ativo", cartao.Ativo == false ? 0 : 1);

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns every card of one user, ordered by descending Id. If the user has no cards, it
        /// returns an empty list rather than null.
        /// </summary>
        public static List<Cartao> ObterCartoes(int utilizadorId)
        {
            var lista = new List<Cartao>();

            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string query = @"
                SELECT
                    Id,
                    UtilizadorId,
                    TipoCartao,
                    Apelido,
                    Titular,
                    Ultimos4Digitos,
                    NumeroCartaoProtegido,
                    ValidadeMes,
                    ValidadeAno,
                    Rede,
                    MetodoAssociado,
                    CorTema,
                    PlafondTotal,
                    PlafondDisponivel,
                    DiaFecho,
                    DiaPagamento,
                    Ativo
                FROM Cartoes
                WHERE UtilizadorId = @UtilizadorId
                ORDER BY Id DESC;
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@UtilizadorId", utilizadorId);

            using var reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Integer columns that are NULL map to 0. Ativo is true only when the stored value
                // is exactly 1. The two limit columns go through NormalizarTextoMoeda, so blank
                // values or "0" come back as "0,00 €".
                var cartao = new Cartao
                {
                    Id = Convert.ToInt32(reader["Id"]),
                    UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                    TipoCartao = reader["TipoCartao"]?.ToString() ?? "",
                    Apelido = reader["Apelido"]?.ToString() ?? "",
                    Titular = reader["Titular"]?.ToString() ?? "",
                    Ultimos4Digitos = reader["Ultimos4Digitos"]?.ToString() ?? "",
                    NumeroCartaoProtegido = reader["NumeroCartaoProtegido"]?.ToString() ?? "",
                    ValidadeMes = reader["ValidadeMes"]?.ToString() ?? "",
                    ValidadeAno = reader["ValidadeAno"]?.ToString() ?? "",
                    Rede = reader["Rede"]?.ToString() ?? "",
                    MetodoAssociado = reader["MetodoAssociado"]?.ToString() ?? "",
                    CorTema = reader["CorTema"]?.ToString() ?? "#1F2937",
                    PlafondTotal = NormalizarTextoMoeda(reader["PlafondTotal"]?.ToString()),
                    PlafondDisponivel = NormalizarTextoMoeda(reader["PlafondDisponivel"]?.ToString()),
                    DiaFecho = reader["DiaFecho"] == DBNull.Value ? 0 : Convert.ToInt32(reader["DiaFecho"]),
                    DiaPagamento = reader["DiaPagamento"] == DBNull.Value ? 0 : Convert.ToInt32(reader["DiaPagamento"]),
                    Ativo = reader["Ativo"] != DBNull.Value && Convert.ToInt32(reader["Ativo"]) == 1
                };

                // When no method is stored, the card type is shown in its place. This matches the
                // fallback that PrepararCartaoParaGuardar applies on insert.
                if (string.IsNullOrWhiteSpace(cartao.MetodoAssociado))
                {
                    cartao.MetodoAssociado = cartao.TipoCartao;
                }

                lista.Add(cartao);
            }

            return lista;
        }

        /// <summary>
        /// Overwrites every editable column of the row with this Id. UtilizadorId is not in the SET
        /// list, so the owner never changes here. The values are written as given, without the
        /// normalisation that AdicionarCartao applies, so a card that is not a credit card keeps
        /// whatever limit and days it carries.
        /// </summary>
        public static void AtualizarCartao(Cartao cartao)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string query = @"
                UPDATE Cartoes
                SET TipoCartao = @TipoCartao,
                    Apelido = @Apelido,
                    Titular = @Titular,
                    Ultimos4Digitos = @Ultimos4Digitos,
                    NumeroCartaoProtegido = @NumeroCartaoProtegido,
                    ValidadeMes = @ValidadeMes,
                    ValidadeAno = @ValidadeAno,
                    Rede = @Rede,
                    MetodoAssociado = @MetodoAssociado,
                    CorTema = @CorTema,
                    PlafondTotal = @PlafondTotal,
                    PlafondDisponivel = @PlafondDisponivel,
                    DiaFecho = @DiaFecho,
                    DiaPagamento = @DiaPagamento,
                    Ativo = @Ativo
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(query, connection);
            // If no row has this Id, the UPDATE matches nothing and the method returns without any
            // signal.
            command.Parameters.AddWithValue("@Id", cartao.Id);
            command.Parameters.AddWithValue("@TipoCartao", cartao.TipoCartao ?? "");
            command.Parameters.AddWithValue("@Apelido", cartao.Apelido ?? "");
            command.Parameters.AddWithValue("@Titular", cartao.Titular ?? "");
            command.Parameters.AddWithValue("@Ultimos4Digitos", cartao.Ultimos4Digitos ?? "");
            command.Parameters.AddWithValue("@NumeroCartaoProtegido", cartao.NumeroCartaoProtegido ?? "");
            command.Parameters.AddWithValue("@ValidadeMes", cartao.ValidadeMes ?? "");
            command.Parameters.AddWithValue("@ValidadeAno", cartao.ValidadeAno ?? "");
            command.Parameters.AddWithValue("@Rede", cartao.Rede ?? "");
            command.Parameters.AddWithValue("@MetodoAssociado", cartao.MetodoAssociado ?? "");
            // In this method a null colour is stored as an empty string, and null limits are
            // stored as "0,00 €".
            command.Parameters.AddWithValue("@CorTema", cartao.CorTema ?? "");
            command.Parameters.AddWithValue("@PlafondTotal", cartao.PlafondTotal ?? "0,00 €");
            command.Parameters.AddWithValue("@PlafondDisponivel", cartao.PlafondDisponivel ?? "0,00 €");
            command.Parameters.AddWithValue("@DiaFecho", cartao.DiaFecho);
            command.Parameters.AddWithValue("@DiaPagamento", cartao.DiaPagamento);
            command.Parameters.AddWithValue("@Ativo", cartao.Ativo == false ? 0 : 1);

            command.ExecuteNonQuery();
        }

        // Enquanto um movimento, pagamento parcial, planeamento ou a habitação apontar para o cartão, ele fica.
        public static bool EliminarCartao(int cartaoId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string query = @"
                DELETE FROM Cartoes
                WHERE Id = @Id
                  AND NOT EXISTS (SELECT 1 FROM Despesas WHERE CartaoId = @Id)
                  AND NOT EXISTS (SELECT 1 FROM Recebimentos WHERE CartaoId = @Id)
                  AND NOT EXISTS (SELECT 1 FROM DespesaPagamentosParciais WHERE CartaoId = @Id)
                  AND NOT EXISTS (SELECT 1 FROM Planeamentos WHERE CartaoId = @Id)
                  AND NOT EXISTS (SELECT 1 FROM HabitacaoConfiguracao WHERE CartaoId = @Id);
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@Id", cartaoId);

            // Returns true only when a row was actually removed. A missing Id and a card that is
            // still referenced both give false, and the caller cannot tell these two cases apart.
            return command.ExecuteNonQuery() > 0;
        }

        /// <summary>
        /// Loads one card by Id without filtering by user. It applies the same column mapping and
        /// the same method fallback as ObterCartoes.
        /// </summary>
        public static Cartao? ObterCartaoPorId(int cartaoId)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            string query = @"
                SELECT
                    Id,
                    UtilizadorId,
                    TipoCartao,
                    Apelido,
                    Titular,
                    Ultimos4Digitos,
                    NumeroCartaoProtegido,
                    ValidadeMes,
                    ValidadeAno,
                    Rede,
                    MetodoAssociado,
                    CorTema,
                    PlafondTotal,
                    PlafondDisponivel,
                    DiaFecho,
                    DiaPagamento,
                    Ativo
                FROM Cartoes
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@Id", cartaoId);

            using var reader = command.ExecuteReader();

            // When no row matches, the method returns null, and the callers below treat null as
            // "nothing to do".
            if (!reader.Read())
            {
                return null;
            }

            var cartao = new Cartao
            {
                Id = Convert.ToInt32(reader["Id"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                TipoCartao = reader["TipoCartao"]?.ToString() ?? "",
                Apelido = reader["Apelido"]?.ToString() ?? "",
                Titular = reader["Titular"]?.ToString() ?? "",
                Ultimos4Digitos = reader["Ultimos4Digitos"]?.ToString() ?? "",
                NumeroCartaoProtegido = reader["NumeroCartaoProtegido"]?.ToString() ?? "",
                ValidadeMes = reader["ValidadeMes"]?.ToString() ?? "",
                ValidadeAno = reader["ValidadeAno"]?.ToString() ?? "",
                Rede = reader["Rede"]?.ToString() ?? "",
                MetodoAssociado = reader["MetodoAssociado"]?.ToString() ?? "",
                CorTema = reader["CorTema"]?.ToString() ?? "#1F2937",
                PlafondTotal = NormalizarTextoMoeda(reader["PlafondTotal"]?.ToString()),
                PlafondDisponivel = NormalizarTextoMoeda(reader["PlafondDisponivel"]?.ToString()),
                DiaFecho = reader["DiaFecho"] == DBNull.Value ? 0 : Convert.ToInt32(reader["DiaFecho"]),
                DiaPagamento = reader["DiaPagamento"] == DBNull.Value ? 0 : Convert.ToInt32(reader["DiaPagamento"]),
                Ativo = reader["Ativo"] != DBNull.Value && Convert.ToInt32(reader["Ativo"]) == 1
            };

            if (string.IsNullOrWhiteSpace(cartao.MetodoAssociado))
            {
                cartao.MetodoAssociado = cartao.TipoCartao;
            }

            return cartao;
        }
        /// <summary>
        /// Normalises a card before it is inserted and changes the object in place. For a card that
        /// is not a credit card, the limits and days are forced to zero whatever the caller
        /// supplied.
        /// </summary>
        private static void PrepararCartaoParaGuardar(Cartao cartao)
        {
            if (string.IsNullOrWhiteSpace(cartao.MetodoAssociado))
            {
                cartao.MetodoAssociado = cartao.TipoCartao ?? "";
            }

            // The total has to get its default before the next step, because a credit card with a
            // blank available amount copies the total.
            if (string.IsNullOrWhiteSpace(cartao.PlafondTotal))
            {
                cartao.PlafondTotal = "0,00 €";
            }

            if (string.IsNullOrWhiteSpace(cartao.PlafondDisponivel))
            {
                // Example: a credit card with total "1500,00 €" and a blank available amount
                // starts with "1500,00 €" available. A debit card gets "0,00 €" here, and the next
                // block sets it to that value anyway.
                cartao.PlafondDisponivel = cartao.EhCartaoCredito ? cartao.PlafondTotal : "0,00 €";
            }

            // EhCartaoCredito decides the outcome. A card that is not a credit card ends up with
            // "0,00 €" for both amounts and 0 for DiaFecho and DiaPagamento.
            if (!cartao.EhCartaoCredito)
            {
                cartao.PlafondTotal = "0,00 €";
                cartao.PlafondDisponivel = "0,00 €";
                cartao.DiaFecho = 0;
                cartao.DiaPagamento = 0;
            }
        }

        /// <summary>
        /// Gives limit text read from the database a single display form. Null, blank or "0" become
        /// "0,00 €", and any other text is returned trimmed but otherwise unchanged.
        /// </summary>
        private static string NormalizarTextoMoeda(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return "0,00 €";
            }

            texto = texto.Trim();

            if (texto == "0")
            {
                return "0,00 €";
            }

            return texto;
        }

        /// <summary>
        /// Turns limit text into a decimal and returns 0 for blank text or text that cannot be
        /// parsed. Example: "1.234,56 €" loses the € sign and the spaces, giving "1.234,56".
        /// Because it contains a comma, the dots are dropped and the comma becomes a dot, giving
        /// "1234.56", which parses as 1234.56.
        /// </summary>
        private static decimal ConverterMoeda(string? texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return 0;
            }

            texto = texto
                .Replace("€", "")
                .Replace(" ", "");

            // Text without a comma is left as it is, so "250.5" parses directly as 250.5 under the
            // invariant culture.
            if (texto.Contains(','))
            {
                texto = texto
                    .Replace(".", "")
                    .Replace(",", ".");
            }

            // Parsing with the invariant culture keeps the result independent of the machine's
            // regional settings.
            if (decimal.TryParse(
                texto,
                System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.InvariantCulture,
                out decimal resultado))
            {
                return resultado;
            }

            return 0;
        }
        /// <summary>
        /// The inverse of ConverterMoeda for display. It always gives two decimals, a comma as
        /// separator and no thousands grouping; for example 1234.5 becomes "1234,50 €".
        /// </summary>
        private static string FormatarMoeda(decimal valor)
        {
            return valor.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)
                        .Replace('.', ',') + " €";
        }
        /// <summary>
        /// Lowers the available credit of a credit card by valor, for example when a purchase is
        /// charged to it. Amounts that are zero or negative are ignored.
        /// </summary>
        public static void ConsumirPlafondCredito(int cartaoId, decimal valor)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            // ObterCartaoPorId opens its own connection to read the card. The connection opened
            // above is used only for the UPDATE below.
            var cartao = ObterCartaoPorId(cartaoId);

            if (cartao == null || !cartao.EhCartaoCredito || valor <= 0)
            {
                return;
            }

            decimal disponivelAtual = ConverterMoeda(cartao.PlafondDisponivel);
            decimal novoDisponivel = disponivelAtual - valor;

            // The available amount never goes below zero. Example: with "500,00 €" available, a
            // charge of 120 stores "380,00 €", and a charge of 600 stores "0,00 €".
            if (novoDisponivel < 0)
            {
                novoDisponivel = 0;
            }

            string query = @"
                UPDATE Cartoes
                SET PlafondDisponivel = @PlafondDisponivel
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@Id", cartaoId);
            command.Parameters.AddWithValue("@PlafondDisponivel", FormatarMoeda(novoDisponivel));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Raises the available credit of a credit card by valor, for example when a charge is
        /// reversed or paid back. Amounts that are zero or negative are ignored.
        /// </summary>
        public static void ReporPlafondCredito(int cartaoId, decimal valor)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            var cartao = ObterCartaoPorId(cartaoId);

            if (cartao == null || !cartao.EhCartaoCredito || valor <= 0)
            {
                return;
            }

            decimal plafondTotal = ConverterMoeda(cartao.PlafondTotal);
            decimal disponivelAtual = ConverterMoeda(cartao.PlafondDisponivel);
            decimal novoDisponivel = disponivelAtual + valor;

            // The available amount is capped at the total. Example: with a total of 1000 and 950
            // available, giving back 100 stores "1000,00 €" rather than 1050. There is no lower
            // clamp here, because valor is known to be positive.
            if (novoDisponivel > plafondTotal)
            {
                novoDisponivel = plafondTotal;
            }

            string query = @"
                UPDATE Cartoes
                SET PlafondDisponivel = @PlafondDisponivel
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@Id", cartaoId);
            command.Parameters.AddWithValue("@PlafondDisponivel", FormatarMoeda(novoDisponivel));
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Applies a signed change to the available credit, for example when an existing charge is
        /// edited. A positive diferenca uses up credit, a negative one gives credit back, and only
        /// zero is ignored.
        /// </summary>
        public static void AjustarPlafondCredito(int cartaoId, decimal diferenca)
        {
            using var connection = new SqliteConnection(DatabaseService.ConnectionString);
            connection.Open();

            var cartao = ObterCartaoPorId(cartaoId);

            if (cartao == null || !cartao.EhCartaoCredito || diferenca == 0)
            {
                return;
            }

            decimal plafondTotal = ConverterMoeda(cartao.PlafondTotal);
            decimal disponivelAtual = ConverterMoeda(cartao.PlafondDisponivel);
            // Example: with a total of 1000 and 300 available, a diferenca of -50 gives 350. A
            // diferenca of 400 gives -100, which the clamps below turn into 0.
            decimal novoDisponivel = disponivelAtual - diferenca;

            // Both clamps are needed, because the sign of diferenca means the result can fall
            // below zero or rise above the total.
            if (novoDisponivel < 0)
            {
                novoDisponivel = 0;
            }

            if (novoDisponivel > plafondTotal)
            {
                novoDisponivel = plafondTotal;
            }

            string query = @"
                UPDATE Cartoes
                SET PlafondDisponivel = @PlafondDisponivel
                WHERE Id = @Id;
            ";

            using var command = new SqliteCommand(query, connection);
            command.Parameters.AddWithValue("@Id", cartaoId);
            command.Parameters.AddWithValue("@PlafondDisponivel", FormatarMoeda(novoDisponivel));
            command.ExecuteNonQuery();
        }
    }
}
