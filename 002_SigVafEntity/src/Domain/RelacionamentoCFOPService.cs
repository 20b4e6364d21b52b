/*
 * Manages links from an origin CFOP to destination CFOPs. Save replaces the whole set for one
 * origin. It removes every existing link with that idCFOPOrigem, adds one new link per destination
 * id carrying the given ativo flag and the current time, and commits the removals and additions in
 * one SaveChanges. Only the new links are logged, after the commit. The read methods eager-load
 * the link's CFOP with that CFOP's own links and rules.
 */
using SigVaf.Entity.DAO;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System;

namespace SigVaf.Entity.Domain
{
    public class RelacionamentoCFOPService
    {
        public static int Save( int idOrigem, List<int> idsDestino, bool ativo, string usuarioLog)
        {
            int result = 0;
            var dList = new List<RelacionamentoCFOP>();

            using (var db = new SigVafEntities())
            {
                var cfopRelac = db.RelacionamentoCFOP.Where(_ => _.idCFOPOrigem  == idOrigem);
                // The old links are only marked for deletion here. Nothing reaches the database
                // until the single SaveChanges below.
                foreach (var item in cfopRelac)
                {
                    db.RelacionamentoCFOP.Remove(item);
                }            

                // An empty idsDestino just clears the origin's links. A repeated id produces a
                // repeated link.
                foreach (var item in idsDestino)
                {
                    var jtTmp = new RelacionamentoCFOP()
                    {
                        idCFOPOrigem = idOrigem,
                        idCFOPDestino = item,
                        ativo = ativo,
                        dataCadastro = DateTime.Now
                    };
                    db.RelacionamentoCFOP.Add(jtTmp);
                    // New links are kept in dList so they can be logged after the context closes,
                    // by which point SaveChanges has filled in their generated keys.
                    dList.Add(jtTmp);
                }

                // The count covers both deletions and inserts. For example, origin 5 with 2
                // existing links and idsDestino [7, 8, 9] gives 2 deletes plus 3 inserts, so 5,
                // assuming no other rows are touched.
                result = db.SaveChanges();
            }

            foreach (var item in dList)
            {
                LogService<RelacionamentoCFOP>.Save(usuarioLog, item);
            }        

            return result;
        }

        public static RelacionamentoCFOP GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.RelacionamentoCFOP.FirstOrDefault(_ => _.idRelacionamento == id);
            }
        }

        public static IList<RelacionamentoCFOP> GetAll()
        {
            using (var db = new SigVafEntities())
            {
                return db.RelacionamentoCFOP.Include(_=> _.CFOP).Include(_=> _.CFOP.RelacionamentoCFOP).Include(_=> _.CFOP.Regras).ToList();
            }
        }

        public static RelacionamentoCFOP GetByIdOrigem(int idOrigem)
        {
            using (var db = new SigVafEntities())
            {
                // Returns only the first link for this origin even when several exist, or null
                // when there is none.
                return db.RelacionamentoCFOP
                    .Include(_ => _.CFOP).Include(_ => _.CFOP.RelacionamentoCFOP)
                    .Include(_ => _.CFOP.Regras).Include(_ => _.CFOP.Regras.Select(c => c.CNAE)).FirstOrDefault(_ => _.idCFOPOrigem == idOrigem);
            }
        }
    }
}
