/*
 * Holds one Contribuinte row as settable properties, plus navigation properties that link it to
 * many CNAEContribuinte, RJDeclaracao, Endereco, RJAtividade, SPAtividade, SPDocumentoFiscal,
 * ValorDefinitivoPorContribuinte and Contador rows and to one Status. The class is partial, so
 * another file can add members to it. A subclass can override the virtual navigation properties.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    using System.Collections.Generic;
    
    public partial class Contribuinte
    {
        /// <summary>
        /// Each collection starts as an empty HashSet, so code can Add to it or enumerate it on a
        /// new instance without a null check. A set ignores an element that is already present
        /// according to its Equals.
        /// </summary>
        public Contribuinte()
        {
            this.CNAEContribuinte = new HashSet<CNAEContribuinte>();
            this.RJDeclaracao = new HashSet<RJDeclaracao>();
            this.Endereco = new HashSet<Endereco>();
            this.RJAtividade = new HashSet<RJAtividade>();
            this.SPAtividade = new HashSet<SPAtividade>();
            this.SPDocumentoFiscal = new HashSet<SPDocumentoFiscal>();
            this.ValorDefinitivoPorContribuinte = new HashSet<ValorDefinitivoPorContribuinte>();
            this.Contador = new HashSet<Contador>();
        }
    
        public int idContribuinte { get; set; }
        /// <summary>
        /// A plain int, not kept in step with the Status property. Setting one of them leaves the
        /// other unchanged.
        /// </summary>
        public int idStatus { get; set; }
        /// <summary>
        /// Stored as a number, so leading zeros are lost. The text "01234567890" parsed into this
        /// field becomes 1234567890 and has to be zero-padded again for display. Null means no
        /// value.
        /// </summary>
        public Nullable<long> cpfCnpj { get; set; }
        public string razaoSocial { get; set; }
        public string fantasia { get; set; }
        public string inscricaoEstadual { get; set; }
        public string ddd { get; set; }
        public string telefone { get; set; }
        public string email { get; set; }
        public System.DateTime dataCadastro { get; set; }
        /// <summary>
        /// Held as text rather than DateTime, like dataRegimeAtual, so the caller does any parsing
        /// or comparing.
        /// </summary>
        public string dataAtividade { get; set; }
        public string codMunDipam { get; set; }
        public string regimeAtual { get; set; }
        public string dataRegimeAtual { get; set; }
        public string situacaoGia { get; set; }
        public string cnae { get; set; }
    
        public virtual ICollection<CNAEContribuinte> CNAEContribuinte { get; set; }
        public virtual Status Status { get; set; }
        public virtual ICollection<RJDeclaracao> RJDeclaracao { get; set; }
        public virtual ICollection<Endereco> Endereco { get; set; }
        public virtual ICollection<RJAtividade> RJAtividade { get; set; }
        public virtual ICollection<SPAtividade> SPAtividade { get; set; }
        public virtual ICollection<SPDocumentoFiscal> SPDocumentoFiscal { get; set; }
        public virtual ICollection<ValorDefinitivoPorContribuinte> ValorDefinitivoPorContribuinte { get; set; }
        public virtual ICollection<Contador> Contador { get; set; }
    }
}
