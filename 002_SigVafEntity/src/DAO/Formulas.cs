/*
 * A formula row tied to an Estado and, optionally, a CFOP. It holds a formula, its
 * formulaExpressao form and a msgCritica.
 */
namespace SigVaf.Entity.DAO
{
    using System;
    
    public partial class Formulas
    {
        public int idFormula { get; set; }
        public string idEstado { get; set; }
        /// <summary>
        /// Nullable, so a formula may have no CFOP.
        /// </summary>
        public Nullable<int> idCFOP { get; set; }
        public string formula { get; set; }
        public string formulaExpressao { get; set; }
        public string msgCritica { get; set; }
        /// <summary>
        /// A nullable bool has three states: true, false and null.
        /// </summary>
        public Nullable<bool> aplicarTodos { get; set; }
        public System.DateTime dataCadastro { get; set; }
    
        public virtual CFOP CFOP { get; set; }
        public virtual Estado Estado { get; set; }
        /// <summary>
        /// A second Estado reference beside Estado, although the class has only one idEstado field.
        /// </summary>
        public virtual Estado Estado1 { get; set; }
    }
}
