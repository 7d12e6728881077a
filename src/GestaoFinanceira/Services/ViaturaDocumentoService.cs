/*
 * Keeps the documents attached to a vehicle in the ViaturaDocumentos table and manages the file
 * each one points to. Reads go through LerDocumento, and writes go through Guardar, which picks
 * Inserir for a document without a positive Id and Atualizar otherwise; both fill their parameters
 * from the shared PreencherParametros. File copies and deletions are delegated to
 * FicheiroUtilizadorService, which is given the owning user's id. SubstituirFicheiro ties both
 * sides together: it reloads the row, copies the new file, saves the new path and only then tries
 * to remove the old file. Each database query opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GestaoFinanceira.Data;
using GestaoFinanceira.Models;
using Microsoft.Data.Sqlite;

namespace GestaoFinanceira.Services
{
    public static class ViaturaDocumentoService
    {
        /// <summary>
        /// Lists a vehicle's documents, putting those with a validity date first in ascending order
        /// of that date, then those whose DataValidade is NULL or empty; ties fall back to the
        /// highest Id first. DataValidade is compared as stored text, so the order is chronological
        /// only when the stored format sorts that way.
        /// </summary>
        public static List<ViaturaDocumento> ObterPorViatura(int viaturaId)
        {
            var lista = new List<ViaturaDocumento>();

            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                SELECT
                    Id,
                    ViaturaId,
                    UtilizadorId,
                    TipoDocumento,
                    Titulo,
                    Entidade,
                    DataDocumento,
                    DataValidade,
                    Valor,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    Observacoes,
                    DataCriacao,
                    DataUltimaEdicao
                FROM ViaturaDocumentos
                WHERE ViaturaId = @ViaturaId
                ORDER BY
                    CASE
                        WHEN DataValidade IS NULL OR DataValidade = '' THEN 1
                        ELSE 0
                    END,
                    DataValidade ASC,
                    Id DESC;
            ", conn);

            cmd.Parameters.AddWithValue("@ViaturaId", viaturaId);

            using SqliteDataReader reader = cmd.ExecuteReader();

            while (reader.Read())
            {
                lista.Add(LerDocumento(reader));
            }

            return lista;
        }

        /// <summary>
        /// Insere o documento se ainda não tiver Id; caso contrário, atualiza-o.
        /// </summary>
        public static int Guardar(ViaturaDocumento documento)
        {
            // An Id of zero or below means a new row. For example, Id 0 returns the new rowid,
            // while Id 15 updates row 15 and returns 15. The new Id is only returned and is not
            // written into documento.Id, so calling Guardar again on the same object would insert
            // another row.
            if (documento.Id <= 0)
            {
                return Inserir(documento);
            }

            Atualizar(documento);
            return documento.Id;
        }

        /// <summary>
        /// Inserção isolada de documento da viatura.
        /// Não abre dialogs, não copia ficheiros, não navega, não altera UI.
        /// </summary>
        private static int Inserir(ViaturaDocumento documento)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // Both timestamps are local time written as day/month/year hours:minutes:seconds text.
            string agora = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            // A creation time already on the object is kept, and only a blank one is stamped with
            // now. The last-edit time is always refreshed.
            documento.DataCriacao = string.IsNullOrWhiteSpace(documento.DataCriacao)
                ? agora
                : documento.DataCriacao;

            documento.DataUltimaEdicao = agora;

            // The INSERT and the SELECT of last_insert_rowid run as one batch on the same
            // connection, so the id returned is the row this command just added.
            SqliteCommand cmd = new SqliteCommand(@"
                INSERT INTO ViaturaDocumentos
                (
                    ViaturaId,
                    UtilizadorId,
                    TipoDocumento,
                    Titulo,
                    Entidade,
                    DataDocumento,
                    DataValidade,
                    Valor,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    Observacoes,
                    DataCriacao,
                    DataUltimaEdicao
                )
                VALUES
                (
                    @ViaturaId,
                    @UtilizadorId,
                    @TipoDocumento,
                    @Titulo,
                    @Entidade,
                    @DataDocumento,
                    @DataValidade,
                    @Valor,
                    @CaminhoFicheiro,
                    @NomeOriginal,
                    @TipoFicheiro,
                    @Observacoes,
                    @DataCriacao,
                    @DataUltimaEdicao
                );

                SELECT last_insert_rowid();
            ", conn);

            // The command is created before this block and disposed here, after the scalar result
            // has been read.
            using (cmd)
            {
                PreencherParametros(cmd, documento);

                object? resultado = cmd.ExecuteScalar();

                // A missing or NULL result becomes 0, which the caller receives as the returned
                // Id.
                if (resultado == null || resultado == DBNull.Value)
                {
                    return 0;
                }

                return Convert.ToInt32(resultado);
            }
        }

        /// <summary>
        /// Atualização isolada de documento existente.
        /// </summary>
        private static void Atualizar(ViaturaDocumento documento)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            // Only the last-edit time is stamped here. DataCriacao, ViaturaId and UtilizadorId are
            // not in the SET list, so the row keeps its original values for them.
            documento.DataUltimaEdicao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            SqliteCommand cmd = new SqliteCommand(@"
                UPDATE ViaturaDocumentos
                SET
                    TipoDocumento = @TipoDocumento,
                    Titulo = @Titulo,
                    Entidade = @Entidade,
                    DataDocumento = @DataDocumento,
                    DataValidade = @DataValidade,
                    Valor = @Valor,
                    CaminhoFicheiro = @CaminhoFicheiro,
                    NomeOriginal = @NomeOriginal,
                    TipoFicheiro = @TipoFicheiro,
                    Observacoes = @Observacoes,
                    DataUltimaEdicao = @DataUltimaEdicao
                WHERE Id = @Id;
            ", conn);

            using (cmd)
            {
                // The shared parameters are added first and @Id after them; each value is bound by
                // its parameter name, not by its position.
                PreencherParametros(cmd, documento);
                cmd.Parameters.AddWithValue("@Id", documento.Id);

                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Removes only the row, leaving the file at CaminhoFicheiro untouched on disk. An unknown
        /// Id removes nothing and raises no error.
        /// </summary>
        public static void Remover(int id)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(
                "DELETE FROM ViaturaDocumentos WHERE Id = @Id;",
                conn);

            cmd.Parameters.AddWithValue("@Id", id);

            cmd.ExecuteNonQuery();
        }

        public static int ObterQuantidadePorViatura(int viaturaId)
        {
            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                SELECT COUNT(*)
                FROM ViaturaDocumentos
                WHERE ViaturaId = @ViaturaId;
            ", conn);

            cmd.Parameters.AddWithValue("@ViaturaId", viaturaId);

            // COUNT(*) yields one row even when nothing matches, so a vehicle without documents
            // gives 0.
            object? resultado = cmd.ExecuteScalar();

            if (resultado == null || resultado == DBNull.Value)
            {
                return 0;
            }

            return Convert.ToInt32(resultado);
        }

        /// <summary>
        /// Copia o documento para a pasta local do utilizador dono da viatura.
        /// </summary>
        public static string CopiarDocumentoParaPastaApp(int viaturaId, string caminhoOrigem)
        {
            // The owner is looked up from the vehicle. A vehicle with no resolvable owner stops
            // the copy with InvalidOperationException before any file is touched.
            int? utilizadorId = FicheiroUtilizadorService.ObterUtilizadorIdDaViatura(viaturaId);

            if (!utilizadorId.HasValue)
            {
                throw new InvalidOperationException(
                    "Não foi possível identificar o utilizador da viatura.");
            }

            return CopiarDocumentoParaPastaApp(
                utilizadorId.Value,
                viaturaId,
                caminhoOrigem);
        }

        /// <summary>
        /// Versão que já recebe o utilizador dono da viatura
        /// e guarda o documento em DocumentosViaturas.
        /// </summary>
        public static string CopiarDocumentoParaPastaApp(
            int utilizadorId,
            int viaturaId,
            string caminhoOrigem)
        {
            // Delegates with a fixed folder name and a per-vehicle label, for example Viatura_7
            // for vehicle 7. The path returned is whatever CopiarParaPastaUtilizador produces, and
            // SubstituirFicheiro stores it as the new CaminhoFicheiro.
            return FicheiroUtilizadorService.CopiarParaPastaUtilizador(
                utilizadorId,
                "DocumentosViaturas",
                $"Viatura_{viaturaId}",
                "documento",
                caminhoOrigem,
                ".pdf");
        }

        /// <summary>
        /// Devolve o documento pelo Id.
        /// </summary>
        public static ViaturaDocumento? ObterPorId(int id)
        {
            // Ids of zero or below return null without opening a connection, matching how Guardar
            // treats them as not yet saved.
            if (id <= 0)
            {
                return null;
            }

            using SqliteConnection conn = new SqliteConnection(DatabaseService.ConnectionString);
            conn.Open();

            using SqliteCommand cmd = new SqliteCommand(@"
                SELECT
                    Id,
                    ViaturaId,
                    UtilizadorId,
                    TipoDocumento,
                    Titulo,
                    Entidade,
                    DataDocumento,
                    DataValidade,
                    Valor,
                    CaminhoFicheiro,
                    NomeOriginal,
                    TipoFicheiro,
                    Observacoes,
                    DataCriacao,
                    DataUltimaEdicao
                FROM ViaturaDocumentos
                WHERE Id = @Id
                LIMIT 1;
            ", conn);

            cmd.Parameters.AddWithValue("@Id", id);

            using SqliteDataReader reader = cmd.ExecuteReader();

            // No matching row yields null rather than an exception, and SubstituirFicheiro relies
            // on that to report a document that has since been deleted.
            if (!reader.Read())
            {
                return null;
            }

            return LerDocumento(reader);
        }

        /// <summary>
        /// Substitui o ficheiro de um documento existente sem apagar o registo.
        /// </summary>
        public static void SubstituirFicheiro(int documentoId, string caminhoNovoFicheiro)
        {
            // The checks run in order: the id, then a blank path, then whether the file exists,
            // and only then the database. Bad input therefore stops the method before any copy
            // starts.
            if (documentoId <= 0)
            {
                throw new InvalidOperationException("Documento inválido.");
            }

            if (string.IsNullOrWhiteSpace(caminhoNovoFicheiro))
            {
                throw new FileNotFoundException("O caminho do novo ficheiro está vazio.");
            }

            if (!File.Exists(caminhoNovoFicheiro))
            {
                throw new FileNotFoundException("O novo ficheiro não foi encontrado.", caminhoNovoFicheiro);
            }

            ViaturaDocumento? documentoAtual = ObterPorId(documentoId);

            if (documentoAtual == null)
            {
                throw new InvalidOperationException("O documento selecionado já não existe.");
            }

            // The old path is captured before the object changes, because it is needed after
            // saving to remove the previous file; a null path becomes empty.
            string caminhoAntigo = documentoAtual.CaminhoFicheiro ?? "";

            // The new file is copied before the row is updated, so a failed copy leaves both the
            // record and the old file as they were.
            string caminhoNovo = CopiarDocumentoParaPastaApp(
                documentoAtual.UtilizadorId,
                documentoAtual.ViaturaId,
                caminhoNovoFicheiro);

            documentoAtual.CaminhoFicheiro = caminhoNovo;
            // The name and type come from the source path, not from the copy. For example,
            // C:\scans\fatura.pdf gives NomeOriginal fatura.pdf and TipoFicheiro PDF, and a file
            // without an extension gives an empty type.
            documentoAtual.NomeOriginal = Path.GetFileName(caminhoNovoFicheiro);
            documentoAtual.TipoFicheiro = Path.GetExtension(caminhoNovoFicheiro)
                .Replace(".", "")
                .ToUpperInvariant();

            documentoAtual.DataUltimaEdicao = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");

            // Because the Id is positive, this goes to Atualizar, which stamps the last-edit time
            // again just before writing.
            Guardar(documentoAtual);

            // The old file is removed only after the new path has been saved. If saving throws,
            // the old file is still on disk and still referenced by the row.
            FicheiroUtilizadorService.TentarEliminarFicheiroDoUtilizador(
                documentoAtual.UtilizadorId,
                caminhoAntigo);
        }

        /// <summary>
        /// Builds one document from the current reader row. Integer columns go through
        /// Convert.ToInt32, so a NULL in them throws. A NULL text column arrives as DBNull, whose
        /// ToString is empty, so the ?? fallbacks, including "outro" for TipoDocumento, apply only
        /// to a null reference, and a NULL TipoDocumento reads as an empty string.
        /// </summary>
        private static ViaturaDocumento LerDocumento(SqliteDataReader reader)
        {
            return new ViaturaDocumento
            {
                Id = Convert.ToInt32(reader["Id"]),
                ViaturaId = Convert.ToInt32(reader["ViaturaId"]),
                UtilizadorId = Convert.ToInt32(reader["UtilizadorId"]),
                TipoDocumento = reader["TipoDocumento"]?.ToString() ?? "outro",
                Titulo = reader["Titulo"]?.ToString() ?? "",
                Entidade = reader["Entidade"]?.ToString() ?? "",
                DataDocumento = reader["DataDocumento"]?.ToString() ?? "",
                DataValidade = reader["DataValidade"]?.ToString() ?? "",
                Valor = reader["Valor"]?.ToString() ?? "",
                CaminhoFicheiro = reader["CaminhoFicheiro"]?.ToString() ?? "",
                NomeOriginal = reader["NomeOriginal"]?.ToString() ?? "",
                TipoFicheiro = reader["TipoFicheiro"]?.ToString() ?? "",
                Observacoes = reader["Observacoes"]?.ToString() ?? "",
                DataCriacao = reader["DataCriacao"]?.ToString() ?? "",
                DataUltimaEdicao = reader["DataUltimaEdicao"]?.ToString() ?? ""
            };
        }

        /// <summary>
        /// Adds the column parameters shared by Inserir and Atualizar, replacing null strings with
        /// empty ones and a null TipoDocumento with "outro", so no text parameter is sent as null.
        /// </summary>
        private static void PreencherParametros(
            SqliteCommand command,
            ViaturaDocumento documento)
        {
            command.Parameters.AddWithValue("@ViaturaId", documento.ViaturaId);
            command.Parameters.AddWithValue("@UtilizadorId", documento.UtilizadorId);
            command.Parameters.AddWithValue("@TipoDocumento", documento.TipoDocumento ?? "outro");
            command.Parameters.AddWithValue("@Titulo", documento.Titulo ?? "");
            command.Parameters.AddWithValue("@Entidade", documento.Entidade ?? "");
            command.Parameters.AddWithValue("@DataDocumento", documento.DataDocumento ?? "");
            command.Parameters.AddWithValue("@DataValidade", documento.DataValidade ?? "");
            command.Parameters.AddWithValue("@Valor", documento.Valor ?? "");
            command.Parameters.AddWithValue("@CaminhoFicheiro", documento.CaminhoFicheiro ?? "");
            command.Parameters.AddWithValue("@NomeOriginal", documento.NomeOriginal ?? "");
            command.Parameters.AddWithValue("@TipoFicheiro", documento.TipoFicheiro ?? "");
            command.Parameters.AddWithValue("@Observacoes", documento.Observacoes ?? "");
            command.Parameters.AddWithValue("@DataCriacao", documento.DataCriacao ?? "");
            command.Parameters.AddWithValue("@DataUltimaEdicao", documento.DataUltimaEdicao ?? "");
        }
    }
}
