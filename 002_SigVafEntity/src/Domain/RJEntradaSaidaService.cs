/*
 * Reads entry and exit records and lists the property names of the RJEntradaSaida type through
 * reflection. Queries run in a disposable context, with related declaration and CFOP data included
 * beforehand.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Reflection;

namespace SigVaf.Entity.Domain
{
    public class RJEntradaSaidaService
    {
        public static RJEntradaSaida GetById(int idEntradaSaida)
        {
            using (var db = new SigVafEntities())
            {
                return db.RJEntradaSaida
                    .Include(_ => _.RJDeclaracao)
                    .Include(_ => _.CFOP)
                    .FirstOrDefault(_ => _.idEntradaSaida == idEntradaSaida);
            }
        }

        public static List<RJEntradaSaida> GetAll_TabMovimentacaoAnual(int idContribuinte, int anoRef)
        {
            using (var db = new SigVafEntities())
            {
                // Loads one contributor's records for a reference year and pulls each CFOP's
                // formulas, relations, rules and the rules' CNAE into the same query.
                return db.RJEntradaSaida
                    .Include(_ => _.CFOP)
                    .Include(_ => _.CFOP.Formulas)
                    .Include(_ => _.CFOP.RelacionamentoCFOP)
                    .Include(_ => _.CFOP.Regras)
                    .Include(_ => _.CFOP.Regras.Select(c => c.CNAE))
                    .Where(_ => _.RJDeclaracao.idContribuinte == idContribuinte)
                    .Where(_ => _.RJDeclaracao.anoRef == anoRef)
                    .ToList();
            }
        }

        public static List<string> GetAllColumns()
        {
            // Lists every public property name, including navigation ones such as CFOP.
            return typeof(RJEntradaSaida).GetProperties().Select(c => c.Name).ToList();
        }

        public static List<string> GetMathColumns()
        {
            // Only names beginning with lowercase "valor" count, since the comparison is
            // case-sensitive.
            return typeof(RJEntradaSaida).GetProperties().Where(c => c.Name.StartsWith("valor")).Select(c => c.Name).ToList();
        }
    }
}
