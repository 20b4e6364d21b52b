/*
 * Holds one Dipam row: header fields, totals and a processing timestamp, plus four child
 * collections (acrescimo, deducoes, rateio per municipio, and valores of operacoes/prestacoes).
 * Each child carries this row's idDipam. The class is partial, and its navigation properties are
 * virtual so a subclass can override them. Every amount here is text, so any arithmetic needs
 * parsing first.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Dipam
    {
        /// <summary>
        /// Starts all four child collections empty, so a new Dipam can have children added straight
        /// away.
        /// </summary>
        public Dipam()
        {
            this.DipamAcrescimoValorAdicionado = new HashSet<DipamAcrescimoValorAdicionado>();
            this.DipamDeducoesValorAdicionado = new HashSet<DipamDeducoesValorAdicionado>();
            this.DipamRateioMunicipio = new HashSet<DipamRateioMunicipio>();
            this.DipamValoresOperacoesPrestacoes = new HashSet<DipamValoresOperacoesPrestacoes>();
        }
    
        /// <summary>
        /// The child classes' idDipam fields hold this value. It is a plain property, so it is not
        /// copied into children already in the collections.
        /// </summary>
        public int idDipam { get; set; }
        public string prefeitura { get; set; }
        public string municipioSede { get; set; }
        public string inscricaoEstadual { get; set; }
        /// <summary>
        /// A nullable long, so a value with leading zeros loses them, and null means absent.
        /// </summary>
        public Nullable<long> cnpj { get; set; }
        public string contribuinte { get; set; }
        public string usuario { get; set; }
        public string categoria { get; set; }
        public string inicioAtividade { get; set; }
        public string anoBase { get; set; }
        public string cnae { get; set; }
        /// <summary>
        /// These totals through valorAdicionado are strings, not decimals. Summing them means
        /// parsing each one, and a null or non-numeric string would fail to parse.
        /// </summary>
        public string vo_TotalSaidaSimplesNacional { get; set; }
        public string vo_TotalSaidaGia { get; set; }
        public string vo_TotalEntradaGia { get; set; }
        public string vo_Saldo { get; set; }
        public string av_DipamGia { get; set; }
        public string av_DipamGiaSimplesNacional { get; set; }
        public string dv_DipamGia { get; set; }
        public string dv_DipamGiaSimplesNacional { get; set; }
        public string subtotal { get; set; }
        public string rm_DipamGia { get; set; }
        public string rm_DipamGiaSimplesNacional { get; set; }
        public string valorAdicionado { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until it is set.
        /// </summary>
        public System.DateTime dataProcessamento { get; set; }
        public string mensagemRobo { get; set; }
        public string inscricaoEstadualConsulta { get; set; }
    
        public virtual ICollection<DipamAcrescimoValorAdicionado> DipamAcrescimoValorAdicionado { get; set; }
        public virtual ICollection<DipamDeducoesValorAdicionado> DipamDeducoesValorAdicionado { get; set; }
        public virtual ICollection<DipamRateioMunicipio> DipamRateioMunicipio { get; set; }
        public virtual ICollection<DipamValoresOperacoesPrestacoes> DipamValoresOperacoesPrestacoes { get; set; }
    }
}
