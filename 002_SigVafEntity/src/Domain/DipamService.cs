/*
 * Persists and removes Dipam records, opening a short-lived SigVafEntities context in each call so
 * no tracked state carries over between methods. Save inserts the instance and returns it, and
 * GetLastInsererd reads the row with the highest idDipam. Delete reloads a Dipam by id and removes
 * it together with its dependent rows in a single save.
 */
using SigVaf.Entity.DAO;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class DipamService
    {
        public static Dipam Save(Dipam dipam)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Save always inserts and does not check the id, so passing an existing Dipam adds
                // a new row rather than updating one.
                ctx.Dipam.Add(dipam);
                ctx.SaveChanges();
            }
            return dipam;
        }

        public static Dipam GetLastInsererd()
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // The highest id stands for the latest insert; the result is null when the table
                // is empty.
                return ctx.Dipam.OrderByDescending(_ => _.idDipam).FirstOrDefault();
            }
        }

        public static void Delete(Dipam dipam)
        {
            using (SigVafEntities ctx = new SigVafEntities())
            {
                // Only dipam.idDipam is used here; the object is reloaded so its dependent
                // collections are read through this context.
                var obj = ctx.Dipam.FirstOrDefault(_ => _.idDipam == dipam.idDipam);

                //Valores de operações e prestações
                foreach (var operacao in obj.DipamValoresOperacoesPrestacoes)
                {
                    foreach (var operacaoDetalhe in operacao.DipamValoresOperacoesPrestacoesDetalhe)
                    {
                        ctx.DipamValoresOperacoesPrestacoesDetalhe.Remove(operacaoDetalhe);
                    }

                    ctx.DipamValoresOperacoesPrestacoes.Remove(operacao);
                }

                //Acréscimos ao valor adicionado
                foreach (var acrescimo in obj.DipamAcrescimoValorAdicionado)
                {
                    ctx.DipamAcrescimoValorAdicionado.Remove(acrescimo);
                }

                //Deduções realizadas
                foreach (var deducao in obj.DipamDeducoesValorAdicionado)
                {
                    ctx.DipamDeducoesValorAdicionado.Remove(deducao);
                }

                //Rateio por Municipio
                foreach (var rateio in obj.DipamRateioMunicipio)
                {
                    foreach (var detalhe in rateio.DipamRateioMunicipioDetalhe)
                    {
                        ctx.DipamRateioMunicipioDetalhe.Remove(detalhe);
                    }

                    ctx.DipamRateioMunicipio.Remove(rateio);
                }

                // The detail rows, their parent rows and the Dipam itself are all marked removed
                // before this point, so the single SaveChanges below deletes them together in one
                // transaction.
                ctx.Dipam.Remove(obj);
                ctx.SaveChanges();
            }
        }
    }
}
