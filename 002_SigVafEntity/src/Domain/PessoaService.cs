/*
 * Saves and loads Pessoa records, each call in its own short-lived context. On update, Save marks
 * the object graph itself: each Endereco, the linked Usuario and the pessoa. All of these are
 * committed together in a single SaveChanges. Snapshots from before and after the save go to
 * LogService under "pessoaUser".
 */
using SigVaf.Entity.DAO;
using System.Data.Entity;
using System.Linq;

namespace SigVaf.Entity.Domain
{
    public class PessoaService
    {
        public static Pessoa Save(Pessoa pessoa)
        {
            // The old state is read in a separate context before any change, so it reflects the
            // database and not the object being saved.
            var oldPessoa = GetById(pessoa.idPessoa);
            using (var db = new SigVafEntities())
            {

                if (pessoa.idPessoa == 0)
                {
                    db.Pessoa.Add(pessoa);
                }
                else
                {
                    // Addresses with id 0 are inserted and addresses with a positive id are
                    // updated. On update, pessoa.Endereco and pessoa.Usuario must therefore be
                    // set.
                    foreach (var item in pessoa.Endereco)
                    {
                        if (item.idEndereco == 0) db.Entry(item).State = System.Data.Entity.EntityState.Added;
                        if (item.idEndereco > 0) db.Entry(item).State = System.Data.Entity.EntityState.Modified;                        
                    }
                    db.Entry(pessoa.Usuario).State = System.Data.Entity.EntityState.Modified;                   
                    db.Entry(pessoa).State = System.Data.Entity.EntityState.Modified;                    
                }

                var result = db.SaveChanges();
            }

            if (oldPessoa != null)
            {
                LogService<Pessoa>.Save("pessoaUser", oldPessoa);
            }
            LogService<Pessoa>.Save("pessoaUser", pessoa);

            return pessoa;
        }

        public static Pessoa GetById(int id)
        {
            using (var db = new SigVafEntities())
            {
                return db.Pessoa.FirstOrDefault(_ => _.idPessoa == id);
            }
        }

        public static Pessoa GetByUsuarioId(int id)
        {
            using (var db = new SigVafEntities())
            {
                // Matches on the pessoa's own idUsuario foreign key and returns the first match or
                // null. Usuario and Endereco are eager-loaded so they are already filled in when
                // the context is disposed.
                return db.Pessoa.Include(_ => _.Usuario).Include(_ => _.Endereco).FirstOrDefault(_ => _.idUsuario == id);
            }
        }
    }
}
