/*
 * Stores ICMS transfer forecasts with their value rows and clears all forecasts of a municipality.
 * Save either inserts a new forecast with its whole value graph or updates an existing one,
 * choosing each value row's state from its own id. DeletePreviousByMunicipioId removes every
 * forecast of a municipality together with its values in one SaveChanges.
 */
using System.Collections.Generic;
using System.Linq;
using SigVaf.Entity.DAO;
using System.Data.Entity;

namespace SigVaf.Entity.Domain
{
    public class SPPrevisaoRepasseICMSService
    {
        public static SPPrevisaoRepasseICMS Save(SPPrevisaoRepasseICMS previsao)
        {
            using (var ent = new SigVafEntities())
            {
                if (previsao.idPrevisao == 0)
                {
                    ent.SPPrevisaoRepasseICMS.Add(previsao);
                }
                else
                {
                    // Marking the parent Modified does not reach its children, so each value gets
                    // its own state: id 0 is inserted, any other id is updated; value rows no
                    // longer in the collection are not deleted here.
                    ent.Entry(previsao).State = EntityState.Modified;

                    foreach (var valor in previsao.SPValoresPrevisaoRepasseICMS)
                    {
                        if (valor.idValoresPrevisao == 0)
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

            return previsao;
        }

        public static int DeletePreviousByMunicipioId(int idMunicipio)
        {
            using (var ent = new SigVafEntities())
            {
                ent.SPPrevisaoRepasseICMS.Where(_ => _.idMunicipio == idMunicipio)
                                               .ToList()
                                               .ForEach(p =>
                                               {
                                                   // Copied to a list before removing so the removals
                                                   // do not change the collection being iterated;
                                                   // values are removed before their forecast.
                                                   p.SPValoresPrevisaoRepasseICMS
                                                    .ToList()
                                                    .ForEach(v =>
                                                    {
                                                        ent.SPValoresPrevisaoRepasseICMS.Remove(v);
                                                    });

                                                   ent.SPPrevisaoRepasseICMS.Remove(p);
                                               });

                // Returns the rows deleted across both tables, or 0 when the municipality has no
                // forecasts.
                return ent.SaveChanges();               
            }
        }
    }
}
