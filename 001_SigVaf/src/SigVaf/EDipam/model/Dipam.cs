/*
 * Gathers one taxpayer's declaration for a base year as a tree of plain string properties and
 * lists. The scalar properties carry identification data and totals. The four lists hold
 * per-period operation records, additions, deductions and the split across municipalities, and
 * some of these nest their own detail lists. Every amount is stored as text, so nothing here
 * parses, checks or sums values. Any arithmetic linking Subtotal, the totals and ValorAdicionado
 * has to happen wherever the object is filled or read.
 */
using System.Collections.Generic;

namespace SigVaf.EDipam.model
{
    public class Dipam
    {
        public string Prefeitura { get; set; }
        public string MunicipioSede { get; set; }
        public string InscricaoEstadual { get; set; }
        public string CNPJ { get; set; }
        public string Contribuinte { get; set; }
        public string Usuario { get; set; }
        public string Categoria { get; set; }
        public string InicioAtividade { get; set; }
        public string AnoBase { get; set; }
        public string CNAE { get; set; }
        public string VO_TotalSaidaSimplesNacional { get; set; }
        public string VO_TotalSaidaGia { get; set; }
        public string VO_TotalEntradaGia { get; set; }
        public string VO_Saldo { get; set; }
        public string AV_DipamGia { get; set; }
        public string AV_DipamGiaSimplesNacional { get; set; }
        public string DV_DipamGia { get; set; }
        public string DV_DipamGiaSimplesNacional { get; set; }
        public string Subtotal { get; set; }
        public string RM_DipamGia { get; set; }
        public string RM_DipamGiaSimplesNacional { get; set; }
        public string ValorAdicionado { get; set; }
        /// <summary>
        /// None of the lists is initialised here, so each one stays null until a caller assigns it.
        /// </summary>
        public List<ValoresOperacoesPrestacoes> ValoresOperacoesPrestacoes { get; set; }
        public List<AcrescimoValorAdicionado> AcrescimoValorAdicionado { get; set; }
        public List<DeducoesValorAdicionado> DeducoesValorAdicionado { get; set; }
        public List<RateioMunicipio> RateioMunicipio { get; set; }
    }
}
