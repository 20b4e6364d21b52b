/*
 * Reads SPDetalhesCFOP rows, which link a SPDocumentoFiscal to a CFOP, and lists which of the
 * entity's properties can be used in calculations. The yearly query eager-loads the CFOP with its
 * formulas, links, rules and each rule's CNAE, so the results can be used after the context
 * closes.
 */
using SigVaf.Entity.DAO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SigVaf.Entity.Domain
{
    public class SPDetalhesCFOPService
    {
        public static SPDetalhesCFOP GetById(Int32 idDetalheCFOP)
        {
            using (var db = new SigVafEntities())
            {
                return db.SPDetalhesCFOP.Include(_ => _.SPDocumentoFiscal).Include(_ => _.CFOP).FirstOrDefault(_ => _.idDetalhesCFOP == idDetalheCFOP);
            }
        }

        public static List<SPDetalhesCFOP> GetAll_TabMovimentacaoAnual(Int32 idContribuinte, string anoRef)
        {
            using (var db = new SigVafEntities())
            {
                // anoRef is compared as a text prefix of referencia, not as a parsed year. Any
                // document whose referencia begins with those characters is included.
                return db.SPDetalhesCFOP.Include(_ => _.CFOP).Include(_ => _.CFOP.Formulas).Include(_ => _.CFOP.RelacionamentoCFOP).Include(_ => _.CFOP.Regras).Include(_ => _.CFOP.Regras.Select(c => c.CNAE)).Where(_ => _.SPDocumentoFiscal.idContribuinte == idContribuinte).Where(_ => _.SPDocumentoFiscal.referencia.StartsWith(anoRef)).ToList();
            }
        }

        /// <summary>
        /// Uses reflection over the public properties of SPDetalhesCFOP with a case-sensitive
        /// prefix check. Renaming or adding a property that starts with "valor" changes the result,
        /// while a name starting with "Valor" is left out.
        /// </summary>
        public static List<string> GetMathColumns()
        {
            // Pega somente as colunas disponiveis para o calculo

            return typeof(SPDetalhesCFOP).GetProperties().Where(c => c.Name.StartsWith("valor")).Select(c => c.Name).ToList();
        }
    }

}
