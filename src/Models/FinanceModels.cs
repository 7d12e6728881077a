/*
 * Plain data models for the finance, vehicle and user records. Most amounts and dates are kept as
 * text, which callers must parse before doing any arithmetic. DashboardSnapshot and
 * PoupancaSnapshot are the exceptions: they hold decimals and DateTime values. The classes have no
 * methods and do not depend on each other, except that DashboardSnapshot holds a list of
 * movements. ViaturaDocumento is the only class with logic: three read-only properties that look
 * at its stored file path, and one of them checks the disk.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GestaoFinanceira.Models
{
    // =========================
    // RESULTADO DE CICLO FINANCEIRO
    // =========================
    // Guarda, em modo snapshot, os totais de um ciclo financeiro mensal do utilizador: recebimentos, despesas, saldos e indicadores como taxa de gasto e de poupança.
    public class ResultadoCicloFinanceiro
    {
        public int Id { get; set; } // Chave primária sequencial da base de dados.
        public int UtilizadorId { get; set; } // Utilizador a quem pertence este resultado.
        public int CategoriaPrincipalQuantidade { get; set; } // Número de movimentos da categoria principal no ciclo.
        public bool Fechado { get; set; } // Indica se o ciclo está fechado.
        public string CicloReferencia { get; set; } = ""; // Referência do ciclo, por exemplo 2026-05.
        public string NomePeriodo { get; set; } = ""; // Nome legível do período.
        public string DataInicio { get; set; } = "";
        public string DataFim { get; set; } = "";
        /// <summary>
        /// Amounts are strings that default to "0.00", so a new record reads as zero once parsed.
        /// Nothing here checks that a value set later is numeric.
        /// </summary>
        public string SaldoInicial { get; set; } = "0.00";
        public string TotalRecebimentos { get; set; } = "0.00";
        public string TotalDespesas { get; set; } = "0.00";
        public string TotalVendas { get; set; } = "0.00";
        public string TotalDividas { get; set; } = "0.00";
        public string TotalPagamentosEfetuados { get; set; } = "0.00";
        public string TotalPagamentosPendentes { get; set; } = "0.00";
        public string TotalPorReceber { get; set; } = "0.00";
        /// <summary>
        /// ResultadoCiclo and SaldoFinal are separate stored values. This class does not derive
        /// them from the totals above, so whoever fills the record must keep them consistent.
        /// </summary>
        public string ResultadoCiclo { get; set; } = "0.00";
        public string SaldoFinal { get; set; } = "0.00";
        public string SaldoCartaoBancario { get; set; } = "0.00";
        public string SaldoCartaoAlimentacao { get; set; } = "0.00";
        public string SaldoCartaoCreditoDisponivel { get; set; } = "0.00";
        public string AjusteCartaoCreditoTransitado { get; set; } = "0.00";
        /// <summary>
        /// The rates also default to "0.00" text. Nothing here fixes whether 12.5 means a
        /// percentage or a fraction.
        /// </summary>
        public string TaxaGasto { get; set; } = "0.00";
        public string TaxaPoupanca { get; set; } = "0.00";
        public string CategoriaPrincipal { get; set; } = "";
        public string CategoriaPrincipalTotal { get; set; } = "0.00";
        public string DataAtualizacao { get; set; } = ""; // Data da última atualização do registo.
    }

    // =========================
    // SNAPSHOT DE CICLO
    // =========================
    // Cópia detalhada dos dados de um ciclo no momento do fecho, guardada em JSON.
    public class SnapshotCiclo
    {
        public int UtilizadorId { get; set; }
        public string CicloReferencia { get; set; } = "";
        public string NomePeriodo { get; set; } = "";
        public string DataInicio { get; set; } = "";
        public string DataFim { get; set; } = "";
        /// <summary>
        /// Each section of the closed cycle is kept as a separate string. An empty string means
        /// that section was never filled, not that it is an empty collection.
        /// </summary>
        public string JsonDashboard { get; set; } = "";
        public string JsonRecebimentos { get; set; } = "";
        public string JsonDespesas { get; set; } = "";
        public string JsonDividas { get; set; } = "";
        public string JsonVendas { get; set; } = "";
        public string JsonCartoes { get; set; } = "";
        public string JsonPoupanca { get; set; } = "";
        public string JsonPlaneamentos { get; set; } = "";
        public string JsonMovimentosCartao { get; set; } = "";
        public string DataCriacao { get; set; } = "";
        /// <summary>
        /// Defaults to false. Nothing in this class sets it to true.
        /// </summary>
        public bool Reconstruido { get; set; }
    }

    // =========================
    // DASHBOARD SNAPSHOT
    // =========================
    public class DashboardSnapshot
    {
        /// <summary>
        /// Unlike the string dates elsewhere, these are DateTime values. If they are never
        /// assigned, they stay at DateTime.MinValue.
        /// </summary>
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public DateTime DataSnapshot { get; set; }

        public string CicloReferencia { get; set; } = "";
        public string NomePeriodo { get; set; } = "";
        
        /// <summary>
        /// The totals are decimals that default to 0, so they can be added up without parsing.
        /// </summary>
        public decimal TotalRecebimentos { get; set; }
        public decimal TotalDespesas { get; set; }
        public decimal Saldo { get; set; }
        public decimal TotalDividas { get; set; }
        public decimal TotalVendas { get; set; }
        public decimal TotalPagamentosEfetuados { get; set; }
        public decimal TotalPagamentosPendentes { get; set; }
        public decimal TotalPorReceber { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new snapshot can take movements without a null check.
        /// </summary>
        public List<MovimentoRecente> Movimentos { get; set; } = new(); // Movimentos recentes do período.
    }

    // =========================
    // POUPANÇA SNAPSHOT
    // =========================
    public class PoupancaSnapshot
    {
        /// <summary>
        /// All four values default to 0. FaltaObjetivo is stored, not computed, so it is not kept
        /// equal to ObjetivoMensal minus PoupadoNoCiclo here.
        /// </summary>
        public decimal ObjetivoMensal { get; set; }
        public decimal PoupadoNoCiclo { get; set; }
        public decimal FaltaObjetivo { get; set; }
        public decimal TaxaPoupanca { get; set; }
    }

    
    // =========================
    // UTILIZADOR
    // =========================
    public class Utilizador
    {
        public int Id { get; set; }
        public string Nome { get; set; } = "";
        public string Email { get; set; } = "";
        public string PasswordHash { get; set; } = "";
        public string Pais { get; set; } = "";
        public string Idioma { get; set; } = "pt-PT";
        public string MoedaPrincipal { get; set; } = "EUR";
        public string DataCriacao { get; set; } = ""; 
        /// <summary>
        /// The default is "0", not the "0.00" used in ResultadoCicloFinanceiro. Any parser for this
        /// field must accept both forms.
        /// </summary>
        public string ObjetivoPoupancaMensal { get; set; } = "0";
        /// <summary>
        /// Defaults to 0, and no day range is enforced in this class.
        /// </summary>
        public int DiaInicioCiclo { get; set; }
        public bool MostrarTutorialInicial { get; set; } = true;
        /// <summary>
        /// TemMbWay and MbWayCartaoId are set independently. A true flag with a null card id is
        /// possible.
        /// </summary>
        public bool TemMbWay { get; set; }
        public int? MbWayCartaoId { get; set; }
    }

    // =========================
    // VIATURA
    // =========================
    public class Viatura
    {
        public int Id { get; set; }
        public int UtilizadorId { get; set; }
        public string Nome { get; set; } = "";
        public string Matricula { get; set; } = "";
        public string Marca { get; set; } = "";
        public string Modelo { get; set; } = "";
        public string Ano { get; set; } = "";
        public string TipoAquisicao { get; set; } = "outro";
        public string Entidade { get; set; } = "";
        /// <summary>
        /// Vehicle amounts default to an empty string rather than "0.00". Code reading them must
        /// treat "" as no value before parsing.
        /// </summary>
        public string ValorCompra { get; set; } = "";
        public string ValorMensal { get; set; } = "";
        /// <summary>
        /// Defaults to day 1, and no upper or lower bound is checked here.
        /// </summary>
        public int DiaPagamento { get; set; } = 1;
        public string CapitalEmDivida { get; set; } = "";
        public string TaxaJuro { get; set; } = "";
        public string PrazoRestanteMeses { get; set; } = "";
        public string SeguroAnual { get; set; } = "";
        public string IucAnual { get; set; } = "";
        public string InspecaoAnual { get; set; } = "";
        public string ManutencaoMensalPrevista { get; set; } = "";
        public string CombustivelMensalPrevisto { get; set; } = "";
       public string KmInicial { get; set; } = "";
        public string KmAtual { get; set; } = "";
        /// <summary>
        /// The included card ids share one string. This class neither splits it nor enforces a
        /// format.
        /// </summary>
        public string CartoesIncluidosIds { get; set; } = "";
        public string Observacoes { get; set; } = "";
        /// <summary>
        /// New vehicles start active.
        /// </summary>
        public bool Ativa { get; set; } = true; 
        public string DataCriacao { get; set; } = ""; 
        public string DataUltimaEdicao { get; set; } = ""; 
    }

    // =========================
    // VIATURA DOCUMENTO
    // =========================
    public class ViaturaDocumento
    {
        public int Id { get; set; }
        public int ViaturaId { get; set; }
        public int UtilizadorId { get; set; }
        public string TipoDocumento { get; set; } = "outro"; 
        public string Titulo { get; set; } = ""; 
        public string Entidade { get; set; } = ""; 
        public string DataDocumento { get; set; } = "";
        public string DataValidade { get; set; } = "";
        public string Valor { get; set; } = ""; 
        public string CaminhoFicheiro { get; set; } = ""; 
        public string NomeOriginal { get; set; } = ""; 
        public string TipoFicheiro { get; set; } = ""; 
        public string Observacoes { get; set; } = ""; 
        public string DataCriacao { get; set; } = ""; 
        public string DataUltimaEdicao { get; set; } = "";
        /// <summary>
        /// Checks for a blank path before calling File.Exists, so an empty or whitespace path gives
        /// false without touching the disk. Each read hits the file system again, so the result can
        /// change between two reads.
        /// </summary>
        public bool ExisteFicheiro => !string.IsNullOrWhiteSpace(CaminhoFicheiro) && File.Exists(CaminhoFicheiro);
        /// <summary>
        /// The extension comparison ignores case, so "fatura.PDF" gives true. With the default
        /// empty path, GetExtension returns "" and the result is false.
        /// </summary>
        public bool EhPdf => Path.GetExtension(CaminhoFicheiro).Equals(".pdf", StringComparison.OrdinalIgnoreCase);
        /// <summary>
        /// The extension is lowercased and matched against three values only. For example, ".JPEG"
        /// gives true, while ".gif" or ".webp" give false. Like EhPdf, this looks only at the path,
        /// not at whether the file exists.
        /// </summary>
        public bool EhImagem => Path.GetExtension(CaminhoFicheiro).ToLowerInvariant() is ".jpg" or ".jpeg" or ".png";
    }
}
