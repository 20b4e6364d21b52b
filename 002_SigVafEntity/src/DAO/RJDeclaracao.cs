/*
 * A declaration row for one Contribuinte, optionally with a Contador, holding reference period,
 * representative data, prior balances and no-movement indicators. Twelve child collections hang
 * off it, each child holding this row's long idDeclaracao. The class is partial, and its
 * navigation properties are virtual.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class RJDeclaracao
    {
        public RJDeclaracao()
        {
            // All twelve collections start empty, so children can be added to a new declaration
            // without null checks. These are plain sets, and adding a child here does not set that
            // child's idDeclaracao.
            this.ProtocoloEntrega = new HashSet<ProtocoloEntrega>();
            this.RJDeclaracaoAnalise = new HashSet<RJDeclaracaoAnalise>();
            this.RJEntradaInterestaduais = new HashSet<RJEntradaInterestaduais>();
            this.RJEntradaSaida = new HashSet<RJEntradaSaida>();
            this.RJMovimentacao = new HashSet<RJMovimentacao>();
            this.RJNotificacao = new HashSet<RJNotificacao>();
            this.RJSaidaInterestaduais = new HashSet<RJSaidaInterestaduais>();
            this.RJSaidasZFMALC = new HashSet<RJSaidasZFMALC>();
            this.RJSceCompEstabelecimento = new HashSet<RJSceCompEstabelecimento>();
            this.RJSceCompProprio = new HashSet<RJSceCompProprio>();
            this.RJSceRecebido = new HashSet<RJSceRecebido>();
            this.RJSceTransferido = new HashSet<RJSceTransferido>();
        }
    
        /// <summary>
        /// The long key that every child class here holds as idDeclaracao. ProtocoloEntrega holds
        /// it as a nullable long.
        /// </summary>
        public long idDeclaracao { get; set; }
        /// <summary>
        /// A separate long value that RJEntradaSaida, RJEntradaInterestaduais and RJMovimentacao
        /// also carry. This class does not keep the two in step.
        /// </summary>
        public long identificador { get; set; }
        public int idContribuinte { get; set; }
        /// <summary>
        /// Nullable, so a declaration may have no Contador.
        /// </summary>
        public Nullable<int> idContador { get; set; }
        public int idStatusDeclaracao { get; set; }
        public string tipo { get; set; }
        /// <summary>
        /// anoRef and mesRef are nullable ints with no range check here, so a mesRef of 13 or 0 is
        /// accepted by this class.
        /// </summary>
        public Nullable<int> anoRef { get; set; }
        public Nullable<int> mesRef { get; set; }
        public string indRetificadora { get; set; }
        public string indPeriodicidade { get; set; }
        public string nomeRepresentante { get; set; }
        public string dddRepresentante { get; set; }
        public string telefoneRepresentante { get; set; }
        /// <summary>
        /// The balance fields are nullable decimals. Adding one that is null gives null: 100m +
        /// null is null, not 100.
        /// </summary>
        public Nullable<decimal> valorSaldoAnterior { get; set; }
        public Nullable<decimal> valorSaldoAnteriorST { get; set; }
        public string observacao { get; set; }
        public string observacaoST { get; set; }
        public Nullable<decimal> valorSaldoAnteriorSCE { get; set; }
        public Nullable<decimal> valorCreditEnergiaSCE { get; set; }
        public Nullable<decimal> valorEstornoProvisaoSCE { get; set; }
        public Nullable<decimal> valorProvisaoSCE { get; set; }
        /// <summary>
        /// These indicators are strings, not bools, so their accepted values are set by the code
        /// that fills them.
        /// </summary>
        public string indSemMovOperacoesProprias { get; set; }
        public string indSemMovSubstituicaoTributaria { get; set; }
        public string indSemMovOutrosICMS { get; set; }
        public string indSemMovALCZFM { get; set; }
        /// <summary>
        /// Non-nullable, so it reads DateTime.MinValue until it is assigned.
        /// </summary>
        public System.DateTime dataCadastro { get; set; }
    
        public virtual Contador Contador { get; set; }
        public virtual Contribuinte Contribuinte { get; set; }
        public virtual ICollection<ProtocoloEntrega> ProtocoloEntrega { get; set; }
        public virtual ICollection<RJDeclaracaoAnalise> RJDeclaracaoAnalise { get; set; }
        public virtual StatusDeclaracao StatusDeclaracao { get; set; }
        public virtual ICollection<RJEntradaInterestaduais> RJEntradaInterestaduais { get; set; }
        public virtual ICollection<RJEntradaSaida> RJEntradaSaida { get; set; }
        public virtual ICollection<RJMovimentacao> RJMovimentacao { get; set; }
        public virtual ICollection<RJNotificacao> RJNotificacao { get; set; }
        public virtual ICollection<RJSaidaInterestaduais> RJSaidaInterestaduais { get; set; }
        public virtual ICollection<RJSaidasZFMALC> RJSaidasZFMALC { get; set; }
        public virtual ICollection<RJSceCompEstabelecimento> RJSceCompEstabelecimento { get; set; }
        public virtual ICollection<RJSceCompProprio> RJSceCompProprio { get; set; }
        public virtual ICollection<RJSceRecebido> RJSceRecebido { get; set; }
        public virtual ICollection<RJSceTransferido> RJSceTransferido { get; set; }
    }
}
