/*
 * Persists monthly ICMS transfers, each with a total row and a collection of value rows, and reads
 * them back. Save inserts or updates the whole graph. GetLastByMunicipioId finds a municipality's
 * most recent month, and DeleteByRepasseId removes a transfer with its values and total in one
 * SaveChanges. GetAllByYear projects transfers into report rows. Every method uses its own
 * short-lived context, and GetAllByYear is the only instance method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;
using SigVaf.Entity.Model.Reports;

namespace SigVaf.Entity.Domain
{
    public class SPRepasseICMSService
    {
        public static SPRepasseICMS Save(SPRepasseICMS repasse)
        {
            using (var ent = new SigVafEntities())
            {
                if(repasse.idRepasse == 0)
                {
                    ent.SPRepasseICMS.Add(repasse);
                }
                else
                {
                    // Only the parent row becomes Modified here, so the total and each value row
                    // get their own state from their id: 0 means insert, anything else means
                    // update.
                    ent.Entry(repasse).State = EntityState.Modified;

                    if(repasse.SPTotalRepasseICMS != null)
                    {
                        if(repasse.SPTotalRepasseICMS.idTotalRepasse == 0)
                        {
                            ent.Entry(repasse.SPTotalRepasseICMS).State = EntityState.Added;
                        }
                        else
                        {
                            ent.Entry(repasse.SPTotalRepasseICMS).State = EntityState.Modified;
                        }
                    }

                    foreach (var valor in repasse.SPValoresRepasseICMS)
                    {
                        if (valor.idValoresRepasse == 0)
                        {
                            ent.Entry(valor).State = EntityState.Added;
                        }
                        else
                        {
                            ent.Entry(valor).State = EntityState.Modified;
                        }
                    }
                }

                ent.SaveChanges();
            }

            return repasse;
        }

        public static SPRepasseICMS GetLastByMunicipioId(int idMunicipio)
        {
            using (var ent = new SigVafEntities())
            {
                // Newest by year, then by month within the year: given anoRef 5 mesRef 12 and
                // anoRef 6 mesRef 1, the second is returned; null when the municipality has none.
                return ent.SPRepasseICMS.OrderByDescending(_ => _.anoRef)
                                        .ThenByDescending(_ => _.mesRef)
                                        .FirstOrDefault(_ => _.idMunicipio == idMunicipio);
            }
        }

        public static int DeleteByRepasseId(int idRepasse)
        {
            using (var ent = new SigVafEntities())
            {
                var obj = ent.SPRepasseICMS.FirstOrDefault(_ => _.idRepasse == idRepasse);

                // Captured before the transfer is removed so the total can be removed in the same
                // SaveChanges.
                var total = obj.SPTotalRepasseICMS;

                // Values are copied to a list first so removing them does not change the
                // collection while it is iterated.
                obj.SPValoresRepasseICMS
                     .ToList()
                     .ForEach(c =>
                     {
                        ent.SPValoresRepasseICMS.Remove(c);
                     });


                ent.SPRepasseICMS.Remove(obj);
                ent.SPTotalRepasseICMS.Remove(total);

                return ent.SaveChanges();
            }
        }

        /// <summary>
        /// munRef and mesRef are optional numeric strings: null or empty skips that filter,
        /// otherwise int.Parse converts them and throws on non-numeric text. With munRef empty,
        /// mesRef "3" and anoRef 6, the result holds month 3 of year 6 for every municipality.
        /// </summary>
        public IList<SPRepasseICMSReport> GetAllByYear(string munRef, string mesRef, int anoRef)
        {
            using (var ent = new SigVafEntities())
            {
                var result = ent.SPRepasseICMS
                                  .Include(_ => _.SPTotalRepasseICMS)
                                  .Include(_ => _.Municipio)
                                  .Where(_ => _.anoRef == anoRef);

                if (!string.IsNullOrEmpty(munRef))
                {
                    int idMunicipio = int.Parse(munRef);

                    result = result.Where(_ => _.idMunicipio == idMunicipio);
                }

                if (!string.IsNullOrEmpty(mesRef))
                {
                    int iMes = int.Parse(mesRef);

                    result = result.Where(_ => _.mesRef == iMes);
                }

                // The projection runs in the database before ToList; mes is left empty, and each
                // missing total value becomes 0.
                return result.Select(_ => new SPRepasseICMSReport()
                                   {
                                       codFazendaSP = _.Municipio.codFazendaSP.Value,
                                       nomeMunicipio = _.Municipio.nomeMunicipio,
                                       iMes = _.mesRef,
                                       mes = String.Empty,
                                       ano = _.anoRef,
                                       valorIcms = _.SPTotalRepasseICMS.totalIcms.HasValue ? _.SPTotalRepasseICMS.totalIcms.Value : 0,
                                       valorIpi = _.SPTotalRepasseICMS.totalIpi.HasValue ? _.SPTotalRepasseICMS.totalIpi.Value : 0,
                                       valorCompFinanc = _.SPTotalRepasseICMS.totalCompFinanc.HasValue ? _.SPTotalRepasseICMS.totalCompFinanc.Value : 0,
                                       valorIpva = _.SPTotalRepasseICMS.totalIpva.HasValue ? _.SPTotalRepasseICMS.totalIpva.Value : 0
                                   }).ToList();
            }
       }
    }
}
