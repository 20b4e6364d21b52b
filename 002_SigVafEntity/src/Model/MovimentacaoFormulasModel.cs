/*
 * Four strings: idEstado, formula, formulaExpressao and msgCritica; here even the state id is
 * text.
 */
namespace SigVaf.Entity.Model
{
    public class MovimentacaoFormulasModel
    {
        public string idEstado { get; set; }
        public string formula { get; set; }     
        public string formulaExpressao { get; set; }   
        public string msgCritica { get; set; }
    }
}
