/*
 * Stores SPED records and looks them up by taxpayer identifier and period. Each method opens its
 * own context and disposes it before returning. Save writes the record before logging it.
 */
using System;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class SPEDService
    {
        public static SPED Save(SPED sped, string usuarioLog)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                ctx.SPED.Add(sped);
                ctx.SaveChanges();
            }

            // Runs only after SaveChanges succeeded, since an exception there skips the log.
            LogService<SPED>.Save(usuarioLog, sped);
            return sped;
        }

        public static SPED GetByContribuinteReferencia(string cnpj, string cpf, int mesRef, int anoRef)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Both start and end dates must fall in mesRef of anoRef, so mesRef 3 matches only
                // records starting and ending in March. A non-empty cnpj takes precedence;
                // otherwise cpf is matched.
                if (!string.IsNullOrEmpty(cnpj))
                    return ctx.SPED.Where(_ => _.dataInicial.Month == mesRef).Where(_ => _.dataInicial.Year == anoRef).Where(_ => _.dataFinal.Month == mesRef).Where(_ => _.dataFinal.Year == anoRef).FirstOrDefault(_ => _.cnpj.Equals(cnpj));
                else
                    return ctx.SPED.Where(_ => _.dataInicial.Month == mesRef).Where(_ => _.dataInicial.Year == anoRef).Where(_ => _.dataFinal.Month == mesRef).Where(_ => _.dataFinal.Year == anoRef).FirstOrDefault(_ => _.cpf.Equals(cpf));
            }
        }

        public static bool Exists(DateTime dtInicial, DateTime dtFinal, string cnpj, string cpf, string ie)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Dates must match exactly. Each identifier narrows the query only when non-empty,
                // so with all three empty any record with these dates counts.
                var query = ctx.SPED.Where(_ => _.dataInicial == dtInicial).Where(_ => _.dataFinal == dtFinal);
                if (!string.IsNullOrEmpty(cnpj))
                    query = query.Where(_ => _.cnpj.Equals(cnpj));
                if (!string.IsNullOrEmpty(cpf))
                    query = query.Where(_ => _.cpf.Equals(cpf));
                if (!string.IsNullOrEmpty(ie))
                    query = query.Where(_ => _.ie.Equals(ie));
                return query.Any();
            }
        }
    }
}
