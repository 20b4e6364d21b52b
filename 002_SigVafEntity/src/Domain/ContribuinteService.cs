/*
 * Reads and writes taxpayer (Contribuinte) records through short-lived SigVafEntities contexts,
 * one per call, so every query eager-loads the navigation data its callers need before the context
 * is disposed. Save writes the record, its addresses and its CNAE links in one SaveChanges, then
 * hands a before snapshot (taken with GetById) and the after state to Log. Log writes both states,
 * plus each address, through LogService. The remaining methods are lookups by id, state
 * registration, CNPJ or UF, a DIPAM cross-check, and CPF/CNPJ existence checks.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using SigVaf.Entity.DAO;

namespace SigVaf.Entity.Domain
{
    public class ContribuinteService
    {
        /// <summary>
        /// Salva um novo contribuinte ou atualiza o mesmo
        /// </summary>
        public static Contribuinte Save(Contribuinte contribuinte, string usuarioLog)
        {
            // Snapshot taken in its own context before any change; for a new record (id 0) it
            // normally comes back null, which Log reads as an insert.
            Contribuinte _cOld = GetById(contribuinte.idContribuinte);

            using (SigVafEntities e = new SigVafEntities())
            {
                // Id 0 means insert: Add marks the whole attached graph, addresses and CNAE links
                // included, as Added.
                if (contribuinte.idContribuinte == 0)
                {
                    e.Contribuinte.Add(contribuinte);
                }
                else
                {
                    // For an update the child states are set one by one: id 0 becomes Added,
                    // positive ids become Modified, and any other id is left in the state the
                    // context gave it on attach.
                    foreach (Endereco endereco in contribuinte.Endereco)
                    {
                        if (endereco.idEndereco == 0)
                        {
                            e.Entry(endereco).State = System.Data.Entity.EntityState.Added;
                        }
                        if (endereco.idEndereco > 0)
                        {
                            e.Entry(endereco).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                    foreach (var cnae in contribuinte.CNAEContribuinte)
                    {
                        if (cnae.idCNAEContribuinte == 0)
                        {
                            e.Entry(cnae).State = System.Data.Entity.EntityState.Added;
                        }
                        if (cnae.idCNAEContribuinte > 0)
                        {
                            e.Entry(cnae).State = System.Data.Entity.EntityState.Modified;
                        }
                    }
                    // Set last so the parent row is written as an update alongside its children in
                    // the same SaveChanges.
                    e.Entry(contribuinte).State = System.Data.Entity.EntityState.Modified;
                }

                // After an insert the generated keys are filled back into contribuinte, so the
                // returned object and the logged one carry the new ids.
                e.SaveChanges();
            }

            //grava log antes e depois
            Log(_cOld, contribuinte, usuarioLog);

            return contribuinte;
        }

        /// <summary>
        /// Recupera contribuinte por id
        /// </summary>
        public static Contribuinte GetById(int id)
        {
            // The context is disposed on return, so the related collections must be loaded here by
            // Include; Log relies on Endereco being loaded on the snapshot.
            using (SigVafEntities e = new SigVafEntities())
            {
                // Loads the chain declarations, then entries/exits, then CFOP, plus CNAE details;
                // FirstOrDefault yields null when no row has the id.
                return e.Contribuinte.Include(_ => _.Status).Include(_ => _.Endereco).Include(_ => _.CNAEContribuinte)
                    .Include(_ => _.CNAEContribuinte.Select(c => c.CNAE)).Include(_ => _.RJDeclaracao).Include(_ => _.RJDeclaracao.Select(es => es.RJEntradaSaida))
                    .Include(_ => _.RJDeclaracao.Select(es => es.RJEntradaSaida.Select(c => c.CFOP))).FirstOrDefault(_ => _.idContribuinte == id);
            }
        }

        /// <summary>
        /// Recupera contribuinte por ie
        /// </summary>
        public static Contribuinte GetByIE(string ie)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // No Include calls, so only the contribuinte's own columns are loaded; null when
                // the registration is not found.
                return e.Contribuinte.FirstOrDefault(_ => _.inscricaoEstadual.Equals(ie));
            }
        }

        public static Contribuinte GetByCNPJIE(Int64 cnpj, string ie)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Both the registration and the CNPJ must match; returns null otherwise.
                return e.Contribuinte.Include(_ => _.Status).Include(_ => _.Endereco).Include(_ => _.CNAEContribuinte)
                    .Include(_ => _.CNAEContribuinte.Select(c => c.CNAE))
                    .Where(_ => _.inscricaoEstadual.Equals(ie)).FirstOrDefault(_ => _.cpfCnpj == cnpj);
            }
        }

        public static Contribuinte GetByIEUF(string ie, string uf)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Matches a contribuinte that has at least one address in the given state and
                // carries the given registration.
                return e.Contribuinte.Where(_ => _.Endereco.Any(en => en.idEstado.Equals(uf))).FirstOrDefault(_ => _.inscricaoEstadual.Equals(ie));
            }
        }

        /// <summary>
        /// Retorna todos os contribuintes
        /// </summary>
        public static List<Contribuinte> GetAll()
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Loads every row with its status, addresses, CNAE data, declarations and fiscal
                // documents in one query.
                return e.Contribuinte.Include(_ => _.Status).Include(_ => _.Endereco).Include(_ => _.CNAEContribuinte).Include(_ => _.CNAEContribuinte.Select(c => c.CNAE))
                    .Include(_ => _.RJDeclaracao).Include(_ => _.SPDocumentoFiscal).ToList();
            }
        }

        /// <summary>
        /// Retorna todos os contribuintes de determinado UF
        /// </summary>
        public static List<Contribuinte> GetAllByUF(string uf)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // A contribuinte with addresses in several states counts for each of those states.
                return e.Contribuinte.Include(_ => _.Status).Include(_ => _.RJDeclaracao).Include(_ => _.SPDocumentoFiscal)
                    .Include(_ => _.Endereco).Include(_ => _.CNAEContribuinte).Include(_ => _.CNAEContribuinte.Select(c => c.CNAE)).Where(_ => _.Endereco.Any(en => en.idEstado.Equals(uf))).ToList();
            }
        }

        public static List<Contribuinte> GetAllByUF_TelaProcessos(string uf)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Loads only the declarations, documents and activities, each activity with its
                // Usuario1, that the process listing reads; addresses are filtered on but not
                // loaded.
                return e.Contribuinte.Include(_ => _.RJDeclaracao).Include(_ => _.RJAtividade.Select(u=> u.Usuario1))
                    .Include(_ => _.SPDocumentoFiscal).Include(_ => _.SPAtividade.Select(u => u.Usuario1))
                    .Where(_ => _.Endereco.Any(en => en.idEstado.Equals(uf))).ToList();
            }
        }

        /// <summary>
        /// Retorna todos os contribuintes que não estão cadastradas no dipam
        /// </summary>
        public static List<Contribuinte> GetAllxDipam()
        {
            using (SigVafEntities ent= new SigVafEntities())
            {
                // Keeps a contribuinte only when no Dipam row has both the same cnpj and the same
                // registration; a match on just one of the two does not exclude it.
                var query =
               from c in ent.Contribuinte
               where !(from d in ent.Dipam
                       select new
                       {
                           d.cnpj,
                           d.inscricaoEstadualConsulta
                       }).Any(x => x.cnpj == c.cpfCnpj && x.inscricaoEstadualConsulta.Equals(c.inscricaoEstadual))
                           && c.inscricaoEstadual.Equals(c.inscricaoEstadual)
               select c;
            return query.ToList();
            }
        }

        /// <summary>
        /// Verifica se CPF/CNPJ já foi cadastrado
        /// </summary>
        public static bool IsUnique(decimal cpfcnpj)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Returns true when some contribuinte already has this number, so true means the
                // number is taken.
                return e.Contribuinte.Any(_ => _.cpfCnpj == cpfcnpj);
            }
        }

        /// <summary>
        /// Verifica se CPF/CNPJ já foi cadastrado em outro contribuinte
        /// </summary>
        public static bool IsUnique(decimal cpfcnpj, int  idContribuinte)
        {
            using (SigVafEntities e = new SigVafEntities())
            {
                // Leaves out the record with the given id, so an edit that keeps its own number
                // returns false.
                return e.Contribuinte.Where(_ => _.idContribuinte != idContribuinte).Any(_ => _.cpfCnpj == cpfcnpj);
            }
        }

        /// <summary>
        /// Faz a log das alterações
        /// </summary>
        private static void Log(Contribuinte old, Contribuinte current, string user)
        {
            //se nao foi inclusao
            if (old != null)
            {
                // On updates the before state and each of its addresses are logged first, giving a
                // before/after pair for each change.
                LogService<Contribuinte>.Save(user, old);
                foreach (var item in old.Endereco)
                {
                    LogService<Endereco>.Save(user, item);
                }
            }
            // The current state is always logged, on inserts too; CNAE links are not logged.
            LogService<Contribuinte>.Save(user, current);
            foreach (var item in current.Endereco)
            {
                LogService<Endereco>.Save(user, item);
            }
        }
    }
}
