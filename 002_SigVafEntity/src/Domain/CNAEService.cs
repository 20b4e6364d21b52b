/*
 * Static data access for CNAE rows and their CNAEContribuinte links, each call using its own
 * SigVafEntities context. Save follows the other services, logging the stored and new states
 * through LogService. Lookups go by id, by digits-only code or by contribuinte.
 * DeleteUnusedsByContribuinteId trims a contribuinte's links down to those the caller still holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Text.RegularExpressions;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class CNAEService
    {
        public static CNAE Save(CNAE cnae, string usuarioLog)
        {
            // The lookup only feeds the log; id 0 is added as new, any other id updates its row.
            CNAE old = GetById(cnae.idCNAE);
            using (SigVafEntities context = new SigVafEntities())
            {
                if (cnae.idCNAE == 0)
                    context.CNAE.Add(cnae);
                else
                    context.Entry(cnae).State = EntityState.Modified;
                context.SaveChanges();
            }
            if (old != null)
            {
                LogService<CNAE>.Save(usuarioLog, old);
            }
            LogService<CNAE>.Save(usuarioLog, cnae);
            return cnae;
        }

        public static IList<CNAE> GetAll()
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context.CNAE.ToList();
            }
        }

        public static CNAE GetById(int id)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Regras and CNAEContribuinte are loaded eagerly, so the copy that Save passes to
                // the log carries them too.
                return context.CNAE
                    .Include(_ => _.Regras)
                    .Include(_ => _.CNAEContribuinte)
                    .FirstOrDefault(_ => _.idCNAE == id);
            }
        }

        public static CNAE GetByCodigo(string codigo)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Every CNAE row is read and compared in memory. Non-digits are stripped from the
                // stored code only, so the argument must already be digits: a stored "01.11-3"
                // becomes "01113" and matches "01113" but not "01.11-3". The first match wins, and
                // null is returned when none match.
                foreach (CNAE cnae in context.CNAE)
                {
                    string codigoSemPonto = Regex.Replace(cnae.codigo, @"[^0-9]", "");
                    if (codigoSemPonto.Equals(codigo))
                        return cnae;
                }
                return null;
            }
        }

        public static IList<CNAE> GetAllByContribuinteId(int idContribuinte)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                return context.CNAE
                    .Include(_ => _.CNAEContribuinte)
                    .Where(_ => _.CNAEContribuinte.Any(c => c.idContribuinte == idContribuinte))
                    .ToList();
            }
        }

        public static int GetIdCnaeContribuinteByIdCnae(int idCnae)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Takes the first link for this CNAE across all contribuintes and returns its id,
                // or 0 when the CNAE is linked to none.
                CNAEContribuinte cnaeContrib = context.CNAEContribuinte
                    .FirstOrDefault(_ => _.idCNAE == idCnae);

                if (cnaeContrib != null)
                    return cnaeContrib.idCNAEContribuinte;
                
                return 0;
            }
        }

        public static int DeleteUnusedsByContribuinteId(int idContribuinte, ICollection<CNAEContribuinte> lstCnaes)
        {
            using (SigVafEntities context = new SigVafEntities())
            {
                // Selects the contribuinte's links whose id is not in the caller's list. For
                // example, stored links 4, 7 and 9 with a list holding 4 and 9 leave only 7 to
                // delete. Entries with id 0 in the list match nothing stored.
                var lstCnaesUnused = context.Contribuinte
                    .FirstOrDefault(_ => _.idContribuinte == idContribuinte).CNAEContribuinte
                    .Where(c => !lstCnaes.Select(p => p.idCNAEContribuinte).Contains(c.idCNAEContribuinte)).ToList();   
                
                foreach (var cnaeUnused in lstCnaesUnused)
                {
                    context.CNAEContribuinte.Remove(cnaeUnused);
                }

                // Returns the number of rows removed, which is 0 when every stored link is still
                // in the list.
                return context.SaveChanges();
            }
        }
    }
}
